/*
 * An empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace AtomicCommon {
	public class AtCoCommentComponent : MonoBehaviour {
	}
}
