using UnityEngine;

// The enemy counts of each level, indexed by GameManager.level_no (level + 30 × mission).
public class enemy_spawner : MonoBehaviour {
	public int[] number_of_humvees;
	public int[] number_of_helis;
}
