/*
 * Holds one snapshot of the player's game settings (language, resolution, volumes, frame rate,
 * VSync, FPS counter, graphics quality index) as a serializable, read-only record. Callers build
 * an instance only through Create, which fills a mutable editable object through a callback and
 * then copies its values across. The record's value equality compares these copied fields.
 */
using System;
using System.Text;
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.Serialization;

namespace Runtime.Services
{
    [Serializable] public sealed record GameConfigurationSettings
    {
        [SerializeField] GameLanguage _language;

        [SerializeField] ScreenResolution _screenResolution;

        [SerializeField] float _masterVolume;

        [SerializeField] float _musicVolume;

        [SerializeField] float _sfxVolume;

        [SerializeField] FPSCounterMode _fpsCounterMode;

        /// <summary>
        /// Index into Unity's QualitySettings.names, which ToString reads by this index.
        /// </summary>
        [SerializeField] ushort _graphicsQualityLevelIndex;

        [SerializeField] VSyncMode _vSyncMode;

        [SerializeField] FrameRate _targetFrameRate;

        public ushort            GraphicsQualityLevelIndex => _graphicsQualityLevelIndex;
        public FrameRate         TargetFrameRate   => _targetFrameRate;
        public VSyncMode         VSyncMode         => _vSyncMode;
        public FPSCounterMode    FPSCounterMode    => _fpsCounterMode;
        public GameLanguage      Language          => _language;
        public float             MasterVolume      => _masterVolume;
        public float             MusicVolume       => _musicVolume;
        public ScreenResolution  ScreenResolution  => _screenResolution;
        public float             SFXVolume         => _sfxVolume;

        /// <summary>
        /// Members the callback leaves untouched keep the editable object's initial values. A null
        /// setter fails at the call.
        /// </summary>
        public static GameConfigurationSettings Create(Action<EditableGameConfigurationSettings> setter)
        {
            var input = new EditableGameConfigurationSettings();
            setter(input);

            // The object initializer can write the private fields only because it runs inside the
            // type. The new record keeps no reference to the editable input, so later changes to
            // that input do not reach it.
            return new()
            {
                _language                  = input.Language,
                _screenResolution          = input.ScreenResolution,
                _masterVolume              = input.MasterVolume,
                _musicVolume               = input.MusicVolume,
                _sfxVolume                 = input.SFXVolume,
                _fpsCounterMode            = input.FPSCounterMode,
                _graphicsQualityLevelIndex = input.GraphicsQualityLevelIndex,
                _vSyncMode                 = input.VSyncMode,
                _targetFrameRate           = input.TargetFrameRate
            };
        }
        
        /// <summary>
        /// Volumes print with two decimals, so 0.5 shows as "0.50". The quality level name comes
        /// from QualitySettings.names at the stored index, so that index must be within the
        /// project's configured quality levels whenever this runs.
        /// </summary>
        public override string ToString() => "[GameConfig]\n"
                                             + $"Resolution: {ScreenResolution},\n"
                                             + $"Language: {Language},\n"
                                             + $"VSync: {VSyncMode},\n"
                                             + $"FPS: {TargetFrameRate},\n"
                                             + $"Master: [{MasterVolume:F2}], Music: [{MusicVolume:F2}], SFX: [{SFXVolume:F2}],\n"
                                             + $"Quality Index: {GraphicsQualityLevelIndex},\n"
                                             + $"Quelity Level Name: {QualitySettings.names[GraphicsQualityLevelIndex]},\n"
                                             + $"FPS Counter: {FPSCounterMode}";

        /// <summary>
        /// Appends every property as "Name = value", separated by commas and in declaration order.
        /// It uses each value's own ToString without formatting, then returns true, as the record
        /// convention expects once members have been written.
        /// </summary>
        bool PrintMembers(StringBuilder builder)
        {
            builder.Append("GraphicsQualityLevelIndex = ");
            builder.Append(GraphicsQualityLevelIndex.ToString());
            builder.Append(", TargetFrameRate = ");
            builder.Append(TargetFrameRate.ToString());
            builder.Append(", VSyncMode = ");
            builder.Append(VSyncMode.ToString());
            builder.Append(", FPSCounterMode = ");
            builder.Append(FPSCounterMode.ToString());
            builder.Append(", Language = ");
            builder.Append(Language.ToString());
            builder.Append(", MasterVolume = ");
            builder.Append(MasterVolume.ToString());
            builder.Append(", MusicVolume = ");
            builder.Append(MusicVolume.ToString());
            builder.Append(", ScreenResolution = ");
            builder.Append(ScreenResolution.ToString());
            builder.Append(", SFXVolume = ");
            builder.Append(SFXVolume.ToString());
            return true;
        }
    }
}
