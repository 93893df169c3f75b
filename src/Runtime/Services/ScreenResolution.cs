/*
 * Serializable width and height pair with no public setters, stored as ushorts, so each dimension
 * lies in 0–65535.
 */
using System;
using UnityEngine;

namespace Runtime.Services
{
	[Serializable]
	public struct ScreenResolution
	{
		[SerializeField]
		private ushort _width;

		[SerializeField]
		private ushort _height;

		public ScreenResolution(ushort width, ushort height)
		{
			_width = width;
			_height = height;
		}

		public ushort Width => _width;
		public ushort Height => _height;

		public override string ToString()
		{
			// Formats the pair as width x height, for example "1920x1080".
			return $"{_width}x{_height}";
		}
	}
}
