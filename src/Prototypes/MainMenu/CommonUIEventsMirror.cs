/*
 * Relays pointer down, up, enter and exit events from the UI event system to four
 * inspector-assigned UnityEvents, so scene objects can react without code.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Prototypes.MainMenu
{
	internal sealed class CommonUIEventsMirror : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
	{
		[SerializeField]
		private UnityEvent _pointerDown;
		
		[SerializeField]
		private UnityEvent _pointerEntered;
		
		[SerializeField]
		private UnityEvent _pointerExited;
		
		[SerializeField]
		private UnityEvent _pointerUp;
		
		public void OnPointerDown(PointerEventData eventData)
		{
			// Each handler invokes its event with no arguments, so the PointerEventData is not
			// passed on.
			_pointerDown.Invoke();
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			_pointerEntered.Invoke();
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			_pointerExited.Invoke();
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			_pointerUp.Invoke();
		}
	}
}
