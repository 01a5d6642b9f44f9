/*
 * Four named options with implicit values zero to three, in declaration order.
 */
using UnityEngine;

[System.Serializable]
public enum MovementTransferOnJump {
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked
}
