/*
 * Returns the LevelDetail at index SessionManager.CurrentLevel; an index outside levelsInfo
 * throws.
 */
using UnityEngine;

public class LevelManager  : MonoBehaviour {

	public LevelDetail[] levelsInfo;

	void Start(){



	}

	public LevelDetail getCurrentLevel(){



		return 	levelsInfo [SessionManager.CurrentLevel];

	}
}
