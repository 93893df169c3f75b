/*
 * Turns the object to face whichever camera renders it, also in edit mode; bTurnOver flips which
 * side points at the camera.
 */
using UnityEngine;
namespace MasterStylizedProjectile
{

[ExecuteInEditMode]
public class BillBoardParticles : MonoBehaviour
{
    public bool bTurnOver;
    void OnWillRenderObject()
    {
        if (Camera.current)
        {
            if(bTurnOver)
                transform.forward = Camera.current.transform.forward;
            else
                transform.forward = -Camera.current.transform.forward;
        }
    }

}
}
