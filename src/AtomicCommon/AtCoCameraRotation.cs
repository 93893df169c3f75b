/*
 * Serializable camera-rotation settings: per-axis inversion flags, vertical default angle and
 * limits, speed and sharpness. Range only bounds the Inspector slider.
 */
using System;
using UnityEngine;

namespace AtomicCommon
{
	[Serializable]
	public sealed class AtCoCameraRotation
	{
		public bool invertX;
		public bool invertY;
		
		[Range(-90f, 90f)]
		public float defaultVerticalAngle = 90f;
		[Range(-90f, 90f)]
		public float minVerticalAngle = -90f;
		[Range(-90f, 90f)]
		public float maxVerticalAngle = 90f;
		
		public float rotationSpeed = 1.3f;
		public float rotationSharpness = 10000f;
	}
}
