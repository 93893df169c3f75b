/*
 * Fills a scene input context: three serialized reactive values go to AtCoInputContextAPI, then
 * the new and old input system installers install into the same context.
 */
using UnityEngine;
using Atomic.Contexts;
using Atomic.Elements;
using AtomicCommon;

namespace AtomicCommon
{
    public class AtCoInputContextInstaller : SceneContextInstaller<IAtCoInputContext>
    {
        /// <summary>
        /// Defaults are input enabled, keyboard and mouse active, and automatic device detection
        /// on; inspector values override them.
        /// </summary>
        [SerializeField] private ReactiveVariable<bool> inputEnabled = new(true);
        [SerializeField] private ReactiveVariable<AtCoInputContextDeviceEnum> inputActiveDevice = new(AtCoInputContextDeviceEnum.KeyboardMouse);
        [SerializeField] private ReactiveVariable<bool> inputAutoDeviceDetect = new(true);
        
        [SerializeField] private AtCoNewInputSystemInstaller newInputSystemInstaller;
        [SerializeField] private AtCoOldInputSystemInstaller oldInputSystemInstaller;
        
        protected override void Install(IAtCoInputContext context)
        {
            AtCoInputContextAPI.AddInputActiveDevice(context, inputActiveDevice);
            AtCoInputContextAPI.AddInputAutoDeviceDetect(context, inputAutoDeviceDetect);
            AtCoInputContextAPI.AddInputEnabled(context, inputEnabled);
            
            // Runs after the three values are passed in, with the new-system installer going
            // first.
            newInputSystemInstaller.Install(context);
            oldInputSystemInstaller.Install(context);   
        }
    }
}
