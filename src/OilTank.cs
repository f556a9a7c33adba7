/*
 * Counts hits; DoDamage returns true only on the third call, and false before and after it.
 */
using UnityEngine;

public class OilTank : MonoBehaviour
{
		private int damage;

		void Start ()
		{

		}

		public bool DoDamage ()
		{
				damage++;
				if (damage == 3) {
						return true;
				} else
						return false;
		}

		void Update ()
		{

		}
}
