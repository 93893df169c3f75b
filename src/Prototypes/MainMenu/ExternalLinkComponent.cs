/*
 * On click, either opens the configured link through Application.OpenURL or copies it to the
 * clipboard, depending on the chosen action.
 */
using System;
using UnityEngine;

namespace Prototypes.MainMenu
{
	internal class ExternalLinkComponent : MonoBehaviour
	{
		private enum ClickAction { Copy, Visit }

		[SerializeField]
		private String _link;
		
		[SerializeField]
		private ClickAction _interactionMethod;
		
		public void OnLinkClicked()
		{
			switch (_interactionMethod)
			{
				case ClickAction.Copy:
					CopyLinkToClipboard();
					break;
				case ClickAction.Visit:
					VisitLink();
					break;
				default:
					// This is reached only if a value outside the two enum members is stored.
					throw new NotImplementedException();
			}
		}

		private void VisitLink()
		{
			Application.OpenURL(_link);
		}

		private void CopyLinkToClipboard()
		{
			// TextEditor's Copy copies its selected text to the system clipboard, so the text is
			// set and selected before copying.
			var textBuffer = new TextEditor();
					
			// Define the inner function to make explicit the usage of textBuffer variable inside the function
			void CopyBufferToClipboard() { textBuffer.Copy(); }
					
			textBuffer.text = _link;
			textBuffer.SelectAll();
			CopyBufferToClipboard();
		}
	}
}
