/*
 * Turns a collider-backed sprite into a pressable button: raycasts from a HUD camera, using
 * touches on Android and the left mouse button elsewhere. Start fits the object to the current
 * screen, then records that adjusted scale as the rest size, and the adjusted transform for Reset.
 * Each frame Update follows one press through the shared selected and isTouchDown fields. A press
 * on this collider swaps to the pressed sprite and tweens the scale down; release restores both
 * and raises a click or cancel event. SetActive stops all input handling, while SetDisable
 * suppresses only the pressed look and the begin and drag events.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogButton : MonoBehaviour {
	
	/// <summary>
	/// Idle sprite, shown by Normal and on release; texture2 is the pressed sprite. Both are
	/// applied only when hasTexture is true.
	/// </summary>
	public Sprite texture1;
	public Sprite texture2;
	
	private bool isTouchDown;
	
	public bool hasTexture = false;
	private bool isActive = true;
	/// <summary>
	/// Amount subtracted from the rest scale while pressed. With a rest x of 1.0 and offsetX .5,
	/// the button tweens to 0.5 wide.
	/// </summary>
	public float offsetX = .5f;
	public float offsetY = .5f;
	private bool disabled = false;
	private SpriteRenderer render;
	
	public Camera cam;
	/// <summary>
	/// The transform hit when the press began. Non-null means a press is in progress, and it gates
	/// the drag and release branches.
	/// </summary>
	private Transform selected;
	private Vector3 oldPosition;
	private Vector3 oldScale;
	/// <summary>
	/// Rest scale captured in Start after the resolution adjustment. Press and release tweens
	/// target px/py, so changing localScale later does not change the rest size.
	/// </summary>
	public float px = 0f;
	public float py = 0f;
	public int Tagging;
	public bool maintainAspectRation;
	
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	  		
	/// <summary>
	/// Reference resolution that makeMultiresolution compares the current screen aspect against.
	/// </summary>
	public int DefaultScreenHeight = 480; 	 
	public int DefaultScreenWidth = 800;
	
	/// <summary>
	/// Each event receives this button's GameObject. Begin fires on press, drag fires each frame
	/// the held pointer's ray hits no collider, and down and cancel fire on release.
	/// </summary>
	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchCancel_Click_Event;
	public event System.Action<GameObject> TouchDrag_Click_Event;
	public event System.Action<GameObject> TouchBegin_Click_Event;
	
	void Start() {			
		if(cam == null) {
			// Falls back to the object tagged HUDCamera. A scene without such an object makes this
			// line throw, so cam must be assigned there.
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		
		// Resolution adjustment must run before px, py and oldScale are read below, so the rest
		// size and Reset use the adjusted values.
		if(MultiresScale && MultiresPosition) {
			makeMultiresolution(true, true);
		} else if (MultiresPosition) {
			makeMultiresolution(false, true);
		} else if (MultiresScale) {
			makeMultiresolution(true, false);
		}
		
		px = transform.localScale.x;
		py = transform.localScale.y;
		
		oldPosition = transform.position;
		oldScale = transform.localScale;
		
		render = gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>() as SpriteRenderer; 
	}
	
	public void Reset() {
		transform.position = oldPosition;
		transform.localScale = oldScale;
	}
	
	public void SetActive(bool s) {
		isActive = s;
	}
	public bool GetActive() {
		return isActive;
	}
	public void SetDisable(bool s) {
		disabled = s;
	}
	
	public bool isDisabled() {
		return disabled;
	}
	
	public void Normal() {
		if(hasTexture == true) {
			render.sprite = texture1;
		}
	}
	
	public void Selected() {
		if(hasTexture == true) {
			render.sprite = texture2;
		}
	}
	
	
	void Update() {
				
		if(isActive == true) {
			// Desktop ray from the mouse; on Android it is replaced per touch. Every Raycast below
			// is capped at 100 units.
			Ray selectionRay = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit; 
	        Vector2 inprectPos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			
			if(Application.platform == RuntimePlatform.Android) {
				// All touches share one selected field, so an Ended or Canceled phase of any touch
				// while selected is set releases the press.
				for(int i = 0; i < Input.touchCount; ++i) {
			        Touch touch = Input.GetTouch(i);
			        selectionRay = cam.ScreenPointToRay (touch.position);
			     
			        if (touch.phase == TouchPhase.Began) {
			            if(Physics.Raycast(selectionRay, out hit, 100f)) {
			                if(hit.collider.transform == transform) {
			                    selected = transform;
			                    isTouchDown = true;
			                    if(disabled != true) {
									if(hasTexture == true) {
										render.sprite = texture2;
									}
									if(TouchBegin_Click_Event != null) {
										Debug.Log ("Sending TouchBegin_Click_Event");
										TouchBegin_Click_Event(transform.gameObject);
									}
			                        iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px-offsetX,"y",py-offsetY, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));
			                    }
			                }
			            }
			        }
			        
			 
			        else if ((touch.phase == TouchPhase.Moved) && selected && disabled != true) {
			            if(Physics.Raycast(selectionRay, out hit, 100f)) {
			                // While the touch stays over the pressed collider, the pressed sprite
			                // and shrink tween are re-applied every frame.
			                if(selected == hit.collider.transform) {
				                if(isTouchDown == true) {
					                if(hasTexture == true) {
										render.sprite = texture2;
									}
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px-offsetX,"y",py-offsetY, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));									
				                }
								else {
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px,"y", py, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));
								}
			                }
			            }
						else {
				          	// The ray hit nothing, so drag is raised each frame. Moving onto a
				          	// different collider raises nothing here.
				          	if(TouchDrag_Click_Event != null) {
								TouchDrag_Click_Event(transform.gameObject);
							}
						}
			        }
			        else if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
			            if(selected) {
							// The visual restore is gated by disabled, but the click and cancel
							// events below are not, so a disabled button still reports releases.
							if(isTouchDown == true) {
								isTouchDown = false;
								if(disabled != true) {
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px,"y", py, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));
									if(hasTexture == true) {
										render.sprite = texture1;
									}
								}
							}
							
			                if(Physics.Raycast(selectionRay, out hit, 100f)) {
				                
			                    // Click fires only if the release ray hits the same transform that
			                    // was pressed; cancel fires when it is released anywhere else.
			                    if(TouchDown_Click_Event != null && selected == hit.collider.transform) {
			                        TouchDown_Click_Event(transform.gameObject);
			                    }
								if(TouchCancel_Click_Event != null && selected != hit.collider.transform) {
			                        TouchCancel_Click_Event(transform.gameObject);
			                    }
								
			                }
							else if(TouchCancel_Click_Event != null) {
								TouchCancel_Click_Event(transform.gameObject);
							}
							// Clearing selected ends the press, so later Moved or Ended phases are
							// ignored until a new Began hits this collider.
							selected = null;
			            }
			        }
			    }
			} else {
				if (Input.GetMouseButtonDown(0)) { 
					if(Physics.Raycast(selectionRay, out hit, 100f)) {
		                if(hit.collider.transform == transform) {
		                    selected = transform;
		                    isTouchDown = true;
		                    if(disabled != true) {
								if(hasTexture == true) {
									render.sprite = texture2;
								}
								if(TouchBegin_Click_Event != null) {
										Debug.Log ("Sending TouchBegin_Click_Event");
									TouchBegin_Click_Event(transform.gameObject);
								}
		                        iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px-offsetX,"y",py-offsetY, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));
		                    }
		                }
		            }
		        }
				   
		        if(Input.GetMouseButton(0) && selected && disabled != true) {
		            if(Physics.Raycast(selectionRay, out hit, 100f)) {
		                
		                // The mouse path matches by name rather than by transform, so another
		                // collider with the same name also keeps the pressed look.
		                if(selected.name == hit.collider.transform.name) {
			                if(isTouchDown == true) {
				                if(hasTexture == true) {
									render.sprite = texture2;
								}
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px-offsetX,"y",py-offsetY, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));									
			                }
							else {
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px,"y", py, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));
							}
		                }
		            }
					else {
			          	if(TouchDrag_Click_Event != null) {
							TouchDrag_Click_Event(transform.gameObject);
						}
					}
		        }
		        else if(Input.GetMouseButtonUp(0) && selected) {
		            if(isTouchDown == true) {
						isTouchDown = false;
						if(disabled != true) {
							iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px,"y", py, "time",.4f, "easetype", iTween.EaseType.easeOutElastic));
							if(hasTexture == true) {
								render.sprite = texture1;
							}
						}
					}
					
		            if(Physics.Raycast(selectionRay, out hit, 100f)) {
		                if(TouchDown_Click_Event != null && selected == hit.collider.transform) {
		                    TouchDown_Click_Event(transform.gameObject);
		                }
						if(TouchCancel_Click_Event != null && selected != hit.collider.transform) {
		                    TouchCancel_Click_Event(transform.gameObject);
		                }
		            }
					else if(TouchCancel_Click_Event != null) {
						TouchCancel_Click_Event(transform.gameObject);
					}
					selected = null;
					return;
		        }
			}
		}
	}

	
	Rect createRect() {
		// GUI-space rect centred on the object's screen position, with y flipped via Screen.height
		// because GUI coordinates grow downward. The offsets use sprite.rect while the size uses
		// textureRect.
		return new Rect(cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) * .5f, Screen.height - cam.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height) * .5f, Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));
	}
	
	/// <summary>
	/// Adjusts horizontal scale and x position by the current aspect relative to the default. With
	/// the default 800x480 on a 1280x720 screen, a scale of 1 becomes 1*480/800*1280/720 ≈ 1.067
	/// and x = 3 becomes 3.2; at 800x480 both stay unchanged. The parameters shadow the fields of
	/// the same names.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition) {
	 		
		float currentScreenWidth = Screen.width;
		float currentScreenHeight = Screen.height;
		
		float Xscale = transform.localScale.x;
		float Yscale = transform.localScale.y;	
		
		float XscaleWidth = Xscale*DefaultScreenHeight/DefaultScreenWidth*currentScreenWidth/ currentScreenHeight;
		float YscaleWidth = Yscale*DefaultScreenWidth/DefaultScreenHeight*currentScreenWidth/ currentScreenHeight;
		float YscaleHeight = Yscale*DefaultScreenHeight/DefaultScreenWidth*currentScreenWidth/ currentScreenHeight;
		float YscaleWidthS = Yscale*DefaultScreenWidth/DefaultScreenHeight*currentScreenHeight/ currentScreenWidth;
		float YscaleHeightS = Yscale*DefaultScreenHeight/DefaultScreenWidth*currentScreenHeight/ currentScreenWidth;
		
		 
		 
		if(MultiresScale == true) {			
			
			// Without maintainAspectRation only x changes, stretching the button. With it, y gets
			// the same factor so the proportions hold.
			if(!maintainAspectRation) {
				transform.localScale = new Vector3(XscaleWidth,transform.localScale.y,transform.localScale.z);
			} else {
				transform.localScale = new Vector3(XscaleWidth,YscaleHeight,transform.localScale.z);
			}
			
		}
		
		if(MultiresPosition == true) {			
			
			// Only x is moved; y keeps its authored position.
			float YPos = transform.localPosition.y;
			float XPosWidth = (transform.localPosition.x)*DefaultScreenHeight/DefaultScreenWidth*currentScreenWidth/ currentScreenHeight;
			
			transform.localPosition = new Vector3(XPosWidth,YPos,transform.localPosition.z);
			
		}

	}
	
}
