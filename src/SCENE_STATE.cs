/*
 * Defines four scene states: MAIN, QUIT_WAIT, QUIT and END.
 */
using UnityEngine;

public enum SCENE_STATE {
	MAIN,
	QUIT_WAIT,
	QUIT,
	END,
}
