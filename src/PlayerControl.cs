/*
 * Marks the player: Awake publishes it as Instance, and markers and Touch use it to recognise the
 * player.
 */
using System;
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	private void Awake()
	{
		PlayerControl.Instance = this;
	}

	public static PlayerControl Instance;
}
