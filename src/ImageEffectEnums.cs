/*
 * Serializable option enums with fixed numeric values. Several start at 1 or 2 rather than 0, so a
 * zero-initialized field of those types holds no named member.
 */
using System;

[Serializable]
public enum AAMode
{
    FXAA2 = 0,
    FXAA3Console = 1,
    FXAA1PresetA = 2,
    FXAA1PresetB = 3,
    NFAA = 4,
    SSAA = 5,
    DLAA = 6,
}

[Serializable]
public enum BloomScreenBlendMode
{
    Screen = 0,
    Add = 1,
}

[Serializable]
public enum BokehDestination
{
    /// <summary>
    /// Values work as flags: BackgroundAndForeground (3) equals Background (1) combined with
    /// Foreground (2).
    /// </summary>
    Background = 1,
    Foreground = 2,
    BackgroundAndForeground = 3,
}

[Serializable]
public enum ColorCorrectionMode
{
    Simple = 0,
    Advanced = 1,
}

[Serializable]
public enum Dof34QualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}

[Serializable]
public enum DofBlurriness
{
    /// <summary>
    /// Values are powers of two rather than a plain sequence, so casting them to int gives 1, 2 and
    /// 4.
    /// </summary>
    Low = 1,
    High = 2,
    VeryHigh = 4,
}

[Serializable]
public enum DofResolution
{
    High = 2,
    Medium = 3,
    Low = 4,
}

[Serializable]
public enum EdgeDetectMode
{
    Thin = 0,
    Thick = 1,
}

[Serializable]
public enum HDRBloomMode
{
    Auto = 0,
    On = 1,
    Off = 2,
}

[Serializable]
public enum LensflareStyle34
{
    Ghosting = 0,
    Anamorphic = 1,
    Combined = 2,
}

[Serializable]
public enum TweakMode34
{
    Basic = 0,
    Complex = 1,
}
