/*
 * Each frame casts a ray from the mouse position through the camera, up to 100 units against
 * layerMask. On a hit it colours the crosshair, shows the object's name and calls Interact on left
 * click; otherwise it clears both.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using SolbetorCommon;

namespace MiniJam
{
    public class MiniJamInteract : MonoBehaviour
    {
        [SerializeField] private Camera _camera;
        public LayerMask layerMask;

        public Image                     crossImage;
        public TextMeshProUGUI           selectedText;
        public Color                     selectedColor = Color.red;
        public Color                     defaultColor  = Color.white;
        private MiniJamInteractible interactibleSelected;
        private void       Start()
        {
            YuCoApplicationHelper.HideCursor();
        }
        private void Update()
        {
            if (Physics.Raycast(_camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, 100, layerMask))
            {
                // The hit object must carry a MiniJamInteractible on the same transform, since the
                // result is used below without a check.
                interactibleSelected =  hit.transform.GetComponent<MiniJamInteractible>();

                crossImage.color = selectedColor;
                selectedText.text = interactibleSelected.transform.name;
                if (Input.GetMouseButtonDown(0))
                {
                    // This object's transform is passed as the interaction source.
                    interactibleSelected.Interact(transform);
                }
            }
            else
            {
                interactibleSelected = null;
                crossImage.color   = defaultColor;
                selectedText.text = "";
            }
        }
    }
}
