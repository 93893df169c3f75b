/*
 * Registers the scene-wide systems in the game context. These are the serialized input and player
 * contexts, the system container, a camera context and canvas instantiated under that container,
 * and a world container. It also registers a cursor-visibility variable that is kept in sync with
 * the application cursor.
 */
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{

     
     public class AtCoGameContextSystemInstaller : SceneContextInstaller<IAtCoGameContext>
     {
          [SerializeField] 
          private ReactiveVariable<bool> cursorVisible=new (true);
          
          [SerializeField] 
          private Transform systemContainer;
          [SerializeField] 
          private Canvas canvasPrefab;
          [SerializeField] 
          private AtCoCameraContext  cameraContextPrefab;
          [SerializeField] 
          private AtCoInputContext  inputContext;
          [SerializeField] 
          private AtCoPlayerContext playerContext;


          protected override void Install(IAtCoGameContext context)
          {
              AtCoGameContextAPI.AddInputContext(context, inputContext); 
              AtCoGameContextAPI.AddPlayerContext(context, playerContext);
              AtCoGameContextAPI.AddSystemContainer(context, systemContainer);
              // Camera context and canvas are new instances parented to the system container, so
              // later readers of the context get these instances rather than the prefabs.
              AtCoGameContextAPI.AddCameraContext(context, Instantiate(cameraContextPrefab,systemContainer));
              AtCoGameContextAPI.AddCanvas(context, Instantiate(canvasPrefab,systemContainer));
              var world=FindFirstObjectByType<YuCoWorld>();
              // Uses the first YuCoWorld found in the scene; if there is none, a GameObject named
              // World carrying one is created, so a world container is registered in both cases.
              if (world)
              {
                   AtCoGameContextAPI.AddWorldContainer(context, world.transform);
              }
              else
              {
                   var worldObj=new GameObject("World");
                   worldObj.AddComponent<YuCoWorld>();
                   Debug.LogWarning( $"YuCoWorld not found in scene, but create need game object [ World ] with YuCoWorld script");
                   AtCoGameContextAPI.AddWorldContainer(context, worldObj.transform);
              }
              
              AtCoGameContextAPI.AddCursorVisible(context,cursorVisible);
              // Applies the current value once here; the subscription then mirrors every later
              // change to the cursor.
              YuCoApplicationHelper.CursorVisible(cursorVisible.Value); 
              cursorVisible.Subscribe(YuCoApplicationHelper.CursorVisible);
          }
          
     }
}
