/*
 * Drives the gamepad part of an input context from the Unity Input System. Install first registers
 * the gamepad entries through the nested installer, then defers creating and enabling the action
 * map until the context's init. Each update polls sticks, pad, triggers and bumpers into the
 * context's reactive variables. Button presses come in through performed callbacks, which fire
 * context events and can switch the active device to GamePad. Teardown runs on context dispose or
 * when the owner's scene unloads, and it relies on init having created the action map.
 */
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Extensions;
using UnityEngine;
using UnityEngine.InputSystem;

namespace AtomicCommon
{
  [System.Serializable]
  public class AtCoNewInputSystemInstaller: IContextInstaller<IAtCoInputContext>
  {
    [SerializeField]
    private AtCoInputGamePadInstaller inputGamePadInstaller = default;
    
    /// <summary>
    /// Stays null until the context's init callback runs. The update loop and Dispose both
    /// dereference it.
    /// </summary>
    private AtCoNewInputSystem _newInputSystem = default;
    /// <summary>
    /// The context passed to Install. The press callbacks and the scene check use it because they
    /// receive no context argument.
    /// </summary>
    private IAtCoInputContext _owner = default;
    /// <summary>
    /// These are fetched once in Install, so the context must already hold these entries when
    /// Install is called.
    /// </summary>
    private IReactiveVariable<bool> _inputAutoDeviceDetect = default;
    private IReactiveVariable<AtCoInputContextDeviceEnum> _inputActiveDevice = default;
    
    public void Install(IAtCoInputContext context)
    {
      _owner = context;
      
      _inputActiveDevice = AtCoInputContextAPI.GetInputActiveDevice(_owner);
      _inputAutoDeviceDetect = AtCoInputContextAPI.GetInputAutoDeviceDetect(_owner);
      
      // This must come before the update loop reads the context, because it registers the gamepad
      // variables and events that the loop and callbacks look up.
      inputGamePadInstaller.Install(context);
      
      // Subscribes to a static event until Dispose, which unsubscribes it again.
      UnityEngine.SceneManagement.SceneManager.sceneUnloaded += SceneManagerOnsceneUnloaded;

      context.WhenInit(() =>
      {
        _newInputSystem = new AtCoNewInputSystem();
        _newInputSystem.GamePadActionMap.Enable();

        // These flags are set on the global InputSystem settings, so they affect every action in
        // the application, not only this map.
        InputSystem.settings.SetInternalFeatureFlag("USE_OPTIMIZED_CONTROLS", true);
        InputSystem.settings.SetInternalFeatureFlag("USE_READ_VALUE_CACHING", true);
        InputSystem.settings.SetInternalFeatureFlag("PARANOID_READ_VALUE_CACHING_CHECKS", true);

        // Only buttons get performed callbacks. Sticks, triggers, bumpers and held pad state are
        // polled in the update loop instead.
        _newInputSystem.GamePadActionMap.LeftPadUpPressAction.performed += LeftPadUpPressActionOnperformed;
        _newInputSystem.GamePadActionMap.LeftPadDownPressAction.performed += LeftPadDownPressActionOnperformed;
        _newInputSystem.GamePadActionMap.LeftPadLeftPressAction.performed += LeftPadLeftPressActionOnperformed;
        _newInputSystem.GamePadActionMap.LeftPadRightPressAction.performed += LeftPadRightPressActionOnperformed;
        _newInputSystem.GamePadActionMap.LeftStickPressAction.performed += LeftStickPressActionOnperformed;
        _newInputSystem.GamePadActionMap.SelectPressAction.performed += SelectPressActionOnperformed;
        _newInputSystem.GamePadActionMap.StartPressAction.performed += StartPressActionOnperformed;
        _newInputSystem.GamePadActionMap.RightStickPressAction.performed += RightStickPressActionOnperformed;
        _newInputSystem.GamePadActionMap.RightPadUpPressAction.performed += RightPadUpPressActionOnperformed;
        _newInputSystem.GamePadActionMap.RightPadDownPressAction.performed += RightPadDownPressActionOnperformed;
        _newInputSystem.GamePadActionMap.RightPadLeftPressAction.performed += RightPadLeftPressActionOnperformed;
        _newInputSystem.GamePadActionMap.RightPadRightPressAction.performed += RightPadRightPressActionOnperformed;
      });

      // Dispose also runs when the context's own scene unloads; it unsubscribes from the unload
      // event, so it runs once.
      context.WhenDispose(Dispose);

      context.WhenUpdate(
        (dt) =>
        {
          // While input is disabled, the loop returns early, and the context variables keep their
          // last values rather than being reset to zero.
          if (!AtCoInputContextAPI.GetInputEnabled(context).Value)
          {
            return;
          }
          
          AtCoInputContextAPI.GetInputGamePadLeftStickDirection(context).Value =
            _newInputSystem.GamePadActionMap.LeftStickDirectionAction.ReadValue<Vector2>();

          // The axis vector is built from two separate float actions, one per axis, rather than
          // read as one composite Vector2.
          Vector2 axis = Vector2.zero;
          axis.x = _newInputSystem.GamePadActionMap.LeftStickAxisXAction.ReadValue<float>();
          axis.y = _newInputSystem.GamePadActionMap.LeftStickAxisYAction.ReadValue<float>();

          AtCoInputContextAPI.GetInputGamePadLeftStickAxis(context).Value =
            axis;

          Vector2 leftPress = Vector2.zero;
          // If up and down are held together, up wins, so y = 1. If right and left are held
          // together, right wins, so x = 1. Diagonals such as up and right give (1, 1) without
          // being normalized.
          leftPress.y = _newInputSystem.GamePadActionMap.LeftPadUpPressAction.IsPressed() ? 1 :
            _newInputSystem.GamePadActionMap.LeftPadDownPressAction.IsPressed() ? -1 : 0;
          
          leftPress.x = _newInputSystem.GamePadActionMap.LeftPadRightPressAction.IsPressed() ? 1 :
            _newInputSystem.GamePadActionMap.LeftPadLeftPressAction.IsPressed() ? -1 : 0;
          
          AtCoInputContextAPI.GetInputGamePadLeftPadPress(context).Value =
            leftPress;

          AtCoInputContextAPI.GetInputGamePadLeftTriggerPress(context).Value =
            _newInputSystem.GamePadActionMap.LeftTriggerPressAction.IsPressed();
          
          AtCoInputContextAPI.GetInputGamePadLeftBumperPress(context).Value =
            _newInputSystem.GamePadActionMap.LeftBumperPressAction.IsPressed();
          
          AtCoInputContextAPI.GetInputGamePadRightStickDirection(context).Value =
            _newInputSystem.GamePadActionMap.RightStickDirectionAction.ReadValue<Vector2>();

          Vector2 rightAxis = Vector2.zero;
          rightAxis.x = _newInputSystem.GamePadActionMap.RightStickAxisXAction.ReadValue<float>();
          rightAxis.y = _newInputSystem.GamePadActionMap.RightStickAxisYAction.ReadValue<float>();

          AtCoInputContextAPI.GetInputGamePadRightStickAxis(context).Value =
            rightAxis;
          
          AtCoInputContextAPI.GetInputGamePadRightPadUpPress(context).Value =
            _newInputSystem.GamePadActionMap.RightPadUpPressAction.IsPressed();

          AtCoInputContextAPI.GetInputGamePadRightPadDownPress(context).Value =
            _newInputSystem.GamePadActionMap.RightPadDownPressAction.IsPressed();

          AtCoInputContextAPI.GetInputGamePadRightPadLeftPress(context).Value =
            _newInputSystem.GamePadActionMap.RightPadLeftPressAction.IsPressed();

          AtCoInputContextAPI.GetInputGamePadRightPadRightPress(context).Value =
            _newInputSystem.GamePadActionMap.RightPadRightPressAction.IsPressed();
          
          AtCoInputContextAPI.GetInputGamePadRightTriggerPress(context).Value =
            _newInputSystem.GamePadActionMap.RightTriggerPressAction.IsPressed();

          AtCoInputContextAPI.GetInputGamePadRightBumperPress(context).Value =
            _newInputSystem.GamePadActionMap.RightBumperPressAction.IsPressed();
        });
    }

    /// <summary>
    /// This removes the same handlers that init added, then disables the map before disposing it.
    /// </summary>
    private void Dispose()
    {
      UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= SceneManagerOnsceneUnloaded;
      _newInputSystem.GamePadActionMap.LeftPadUpPressAction.performed -= LeftPadUpPressActionOnperformed;
      _newInputSystem.GamePadActionMap.LeftPadDownPressAction.performed -= LeftPadDownPressActionOnperformed;
      _newInputSystem.GamePadActionMap.LeftPadLeftPressAction.performed -= LeftPadLeftPressActionOnperformed;
      _newInputSystem.GamePadActionMap.LeftPadRightPressAction.performed -= LeftPadRightPressActionOnperformed;
      _newInputSystem.GamePadActionMap.LeftStickPressAction.performed -= LeftStickPressActionOnperformed;
      _newInputSystem.GamePadActionMap.SelectPressAction.performed -= SelectPressActionOnperformed;
      _newInputSystem.GamePadActionMap.StartPressAction.performed -= StartPressActionOnperformed;
      _newInputSystem.GamePadActionMap.RightStickPressAction.performed -= RightStickPressActionOnperformed;
      _newInputSystem.GamePadActionMap.RightPadUpPressAction.performed -= RightPadUpPressActionOnperformed;
      _newInputSystem.GamePadActionMap.RightPadDownPressAction.performed -= RightPadDownPressActionOnperformed;
      _newInputSystem.GamePadActionMap.RightPadLeftPressAction.performed -= RightPadLeftPressActionOnperformed;
      _newInputSystem.GamePadActionMap.RightPadRightPressAction.performed -= RightPadRightPressActionOnperformed;
      _newInputSystem.GamePadActionMap.Disable();
      _newInputSystem.Dispose();
    }
    
    /// <summary>
    /// Tears down the action map when the context's own scene unloads; other scenes, such as
    /// additive ones, leave it running.
    /// </summary>
    private void SceneManagerOnsceneUnloaded(UnityEngine.SceneManagement.Scene arg0)
    {
      // The cast requires the owner to be a Component, so a non-component context throws an
      // InvalidCastException here.
      if (arg0 == ((Component)_owner).gameObject.scene) Dispose();
    }
    
    private void RightPadRightPressActionOnperformed(InputAction.CallbackContext obj)
    {
      // Performed fires whether or not input is enabled, so each callback checks the enabled flag
      // itself and drops presses while it is off.
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadRightPadRightPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void RightPadLeftPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadRightPadLeftPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void RightPadDownPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadRightPadDownPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void RightPadUpPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadRightPadUpPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void RightStickPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadRightStickPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void LeftStickPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadLeftStickPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void StartPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadStartPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void SelectPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadSelectPressEvent(_owner).Invoke();
      CheckAutoDeviceDetect();
    }

    private void LeftPadRightPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      // Each left pad callback sends a unit vector for its own direction, for example (1, 0) for
      // right, so listeners get a single direction per press, unlike the combined vector polled
      // each frame.
      AtCoInputContextAPI.GetInputGamePadLeftPadPressEvent(_owner).Invoke(new Vector2(1, 0));
      CheckAutoDeviceDetect();
    }

    private void LeftPadLeftPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadLeftPadPressEvent(_owner).Invoke(new Vector2(-1, 0));
      CheckAutoDeviceDetect();
    }

    private void LeftPadUpPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadLeftPadPressEvent(_owner).Invoke(new Vector2(0, 1));
      CheckAutoDeviceDetect();
    }

    private void LeftPadDownPressActionOnperformed(InputAction.CallbackContext obj)
    {
      if (!AtCoInputContextAPI.GetInputEnabled(_owner).Value)
      {
        return;
      }
      
      AtCoInputContextAPI.GetInputGamePadLeftPadPressEvent(_owner).Invoke(new Vector2(0, -1));
      CheckAutoDeviceDetect();
    }
    
    /// <summary>
    /// Only button callbacks call this method, so stick or trigger movement alone never switches
    /// the active device to GamePad.
    /// </summary>
    private void CheckAutoDeviceDetect()
    {
      if (!_inputAutoDeviceDetect.Value)
      {
        return;
      }
      
      // The device is written only when it differs, so repeated presses do not reassign an
      // unchanged value.
      if (_inputActiveDevice.Value == AtCoInputContextDeviceEnum.GamePad)
      {
        return;
      }

      _inputActiveDevice.Value = AtCoInputContextDeviceEnum.GamePad;
    }
  }
}
