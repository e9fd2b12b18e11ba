using UnityEngine;

/// <summary>
/// These are plain fields behind the Bot properties, set directly by Scenes.Game; no value is
/// clamped.
/// </summary>
public class Wizard : Bot {
	public float health;
	public float healthMax;
	public bool agressive;

	public override float Health {
		get{
			return health;
		}
		set{
			health = value;
		}
	}

	public override float HealthMax {
		get{
			return healthMax;
		}
		set{
			healthMax = value;
		}
	}

	public override bool Agressive {
		get{
			return agressive;
		}
		set{
			agressive = value;
		}
	}
}
