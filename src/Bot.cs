/*
 * Base bot component whose health, maximum health and aggression properties return zero or false
 * and ignore any value written.
 */
using UnityEngine;

public class Bot : MonoBehaviour {
	public virtual float Health {
				get{
			return 0;
				}
				set{
	
				}
		}
	
	public virtual float HealthMax {
		get{
			return 0;
		}
		set{
			
		}
	}

	public virtual bool Agressive {
		get{
			return false;
		}
		set{
			
		}
	}
}
