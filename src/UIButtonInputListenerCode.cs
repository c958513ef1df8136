/*
 * Copies this button's code into MainProcessCode when the handler runs.
 */
using UnityEngine;

public class UIButtonInputListenerCode : MonoBehaviour {
	public int code;

	public void UIButtonInputListener () {
		MainProcessCode.ui_button_input_status = code;
	}
}
