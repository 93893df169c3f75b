/*
 * Installs mouse input and then keyboard input into the context by delegating to two serialized
 * sub-installers, without registering anything itself.
 */
using Atomic.Contexts;
using UnityEngine;

namespace AtomicCommon
{
  [System.Serializable]
  public class AtCoOldInputSystemInstaller : IContextInstaller<IAtCoInputContext>
  {
    [SerializeField]
    private AtCoInputMouseInstaller inputMouseInstaller = default;
    [SerializeField]
    private AtCoInputKeyboardInstaller inputKeyboardInstaller = default;
    
    public void Install(IAtCoInputContext context)
    {
      inputMouseInstaller.Install(context);
      inputKeyboardInstaller.Install(context);
    }
  }
}
