/*
 * Serializable, inspector-editable durations for fading music out, fading it in and halting it,
 * stored as plain values with no logic.
 */
using System;
using Prototypes.StringHolder;
using UnityEngine;

namespace Runtime.Services
{
	[Serializable]
	public class MusicSettings
	{
		[field: SerializeField]
		public float FadeOutDuration { get; set; }

		[field: SerializeField]
		public float FadeInDuration { get; set; }

		[field: SerializeField]
		public float HaltDuration { get; set; }
	}
}
