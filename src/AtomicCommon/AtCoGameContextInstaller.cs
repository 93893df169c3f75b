/*
 * Connects one shared game-state variable to the context, to the end-of-game views and to Unity
 * events. Install registers the variable and subscribes a handler. For every new value, that
 * handler raises the matching UnityEvents through InvokeGameState and drives the pause, win and
 * lose views. Once the context initializes, the keyboard pause event and the pause view's resume
 * callback also write to the same variable. The resume callback is detached when the context is
 * disposed.
 */
using System;
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;
using UnityEngine.Events;
using SolbetorCommon;

namespace AtomicCommon
{
     public class AtCoGameContextInstaller : SceneContextInstaller<IAtCoGameContext>
     {
          [SerializeField]
          private ReactiveVariable<AtCoGameState> gameState = new (AtCoGameState.GamePlaying);

          [SerializeField] private YuCoViewPresenter gamePauseViewPresenter;
          [SerializeField] private YuCoViewPresenter gameWinViewPresenter;
          [SerializeField] private YuCoViewPresenter gameLoseViewPresenter;
          
          public UnityEvent<AtCoGameState> onGameState;
          public UnityEvent onGameStatePlaying;
          public UnityEvent onGameStatePause;
          public UnityEvent onGameStateComplete;
          public UnityEvent onGameStateFail;
          
          protected override void Install(IAtCoGameContext context)
          {
               AtCoGameContextAPI.AddGameState(context, gameState);
               gameState.Subscribe(newState =>
               {
                    InvokeGameState(newState);
                    // Pause and Playing both call ViewToggle, so each switch between them flips
                    // the pause view once; entering Playing from any other state toggles it as
                    // well.
                    if (newState == AtCoGameState.GamePause || newState == AtCoGameState.GamePlaying)
                    {
                         gamePauseViewPresenter?.ViewToggle();
                    }                    
                    if (newState == AtCoGameState.GameComplete)
                    {
                         gameWinViewPresenter?.ViewShow();
                    }                    
                    if (newState == AtCoGameState.GameFail)
                    {
                         gameLoseViewPresenter?.ViewShow();
                    }
               });
               
               // Requires the pause presenter to be assigned and to be a
               // YuCoGamePauseViewPresenter, since the cast and the += depend on it.
               context.WhenInit(() =>
               {
                    ((YuCoGamePauseViewPresenter)gamePauseViewPresenter).GameResumeHandler += GameResumeViewPresenterOnHideHandler;
                    AtCoGameContextAPI.GetInputContext(context).GetInputKeyboardPauseEvent().Subscribe(() =>
                    {
                         // The pause key only flips between Playing and Pause; in Complete or Fail
                         // it leaves the state unchanged.
                         if(gameState.Value==AtCoGameState.GamePlaying) gameState.Value = AtCoGameState.GamePause;
                         else if(gameState.Value==AtCoGameState.GamePause) gameState.Value = AtCoGameState.GamePlaying;
                    }); 
               });

               // Detaches the same handler, so the presenter stops writing to this state after the
               // context is gone.
               context.WhenDispose(() =>
               {
                    ((YuCoGamePauseViewPresenter)gamePauseViewPresenter).GameResumeHandler -= GameResumeViewPresenterOnHideHandler;
               });
          }

          /// <summary>
          /// Raises the generic event with every state, then the single event for that state; a
          /// state outside the four cases raises only the generic event.
          /// </summary>
          private void InvokeGameState(AtCoGameState aGameState)
          {
               onGameState?.Invoke(aGameState);
               switch (aGameState)
               {
                    case AtCoGameState.GamePlaying:
                         onGameStatePlaying?.Invoke();
                         break;
                    case AtCoGameState.GamePause:
                         onGameStatePause?.Invoke();
                         break;
                    case AtCoGameState.GameComplete:
                         onGameStateComplete?.Invoke();
                         break;
                    case AtCoGameState.GameFail:
                         onGameStateFail?.Invoke();
                         break;
               }
          }

          private void GameResumeViewPresenterOnHideHandler()
          {
               // Resuming from the view only leaves Pause, so a resume callback that arrives after
               // Complete or Fail changes nothing.
               if (gameState.Value == AtCoGameState.GamePause) gameState.Value = AtCoGameState.GamePlaying;
          }

     }
}
