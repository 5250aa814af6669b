/*
 * Per-eye render data: transform, viewport rect, field of view, aspect, projection matrix and
 * shader.
 */
using UnityEngine;

namespace Pvr_UnitySDKAPI
{
	public struct EyeSetting
	{
		public Transform eyelocalPosition;

		public Rect eyeRect;

		public float eyeFov;

		public float eyeAspect;

		public Matrix4x4 eyeProjectionMatrix;

		public Shader eyeShader;
	}
}
