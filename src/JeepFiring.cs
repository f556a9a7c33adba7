/*
 * Fires projectiles from the spooner point with a short cooldown and shows a muzzle spark while
 * firing. Update casts a ray along spooner's forward every frame and keeps the result in hit,
 * which OnFire and the blood coroutine read later. OnFire delays its shot by 0.3 seconds, while
 * OnFire_rifel shoots at once and then blocks further shots for 0.3 seconds.
 */
using System.Collections;
using UnityEngine;

public class JeepFiring : MonoBehaviour {
    public GameObject[] bulletes;
    public GameObject crossair;
    public GameObject Spark;
    public GameObject BulletePrefab;
    public GameObject spooner;
    public float Speed = 500f;
    RaycastHit hit;
    bool isallowed;
    bool isfire = true;
    bool isrifel = true;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(Physics.Raycast(spooner.transform.position,spooner.transform.forward,out hit, Mathf.Infinity))
        {
            if (hit.collider.tag == "Enemy" || hit.collider.tag == "SnowCar" || hit.collider.tag == "Drum")
            {
			}
            Debug.DrawRay(spooner.transform.position, spooner.transform.forward * 100, Color.magenta);
        }
		if(isallowed)
		{

		}
	}

    public void OnFire()
    {
        if (isfire)
        {
            Spark.SetActive(true);
            isfire = false;
            StartCoroutine(Waitforspark(0.3f));
            // The blood effect uses hit as it stands when the coroutine resumes 0.3 seconds later,
            // not the hit at the moment of firing.
            if (hit.collider != null && hit.collider.tag == "Enemy")
                StartCoroutine(blood(0.3f));
        }
    }
    IEnumerator blood(float t)
    {
        yield return new WaitForSeconds(t);
        Destroy(Instantiate(GameObject.Find("impactFlesh"), hit.point, hit.transform.rotation), 1.5f);
    }

    public void OnFire_rifel()
    {
        // The shoot animation triggers on every call, including presses during the cooldown that
        // spawn no bullet.
        GetComponent<Animator>().SetTrigger("rifel_shoot");
        if (isrifel)
        {
            GameObject bullete = Instantiate(BulletePrefab, spooner.transform.position,Quaternion.identity) as GameObject;
            bullete.GetComponent<Rigidbody>().AddForce(spooner.transform.forward * Speed);
            Destroy(bullete,5f);
            Spark.SetActive(true);
            StartCoroutine(rifelbulletedelay(0.3f));
            isrifel=false;
        }
    }

    IEnumerator rifelbulletedelay(float time)
    {
        yield return new WaitForSeconds(time);
        Spark.SetActive(false);
        isrifel = true;
    }
    IEnumerator Waitforspark(float t)
    {
        yield return new WaitForSeconds(t);
       GameObject bullete = Instantiate(BulletePrefab, spooner.transform.position, Quaternion.identity) as GameObject;
      bullete.GetComponent<Rigidbody>().AddForce(spooner.transform.forward * Speed);
        Destroy(bullete, 5f);
        Spark.SetActive(false);
        // isfire is only restored here, so a second OnFire within the 0.3 seconds does nothing.
        isfire = true;
    }
}
