/*
 * Declares the serializable enums shared by the project's components. They cover screen formats
 * and orientation, gamepad buttons, tween curves, UI layout and fill styles, character movement
 * and image-effect settings.
 */
using System;
using UnityEngine;


/// <summary>
/// Members without explicit values are numbered from 0 in declaration order, so inserting or
/// reordering members changes what stored values mean.
/// </summary>
[Serializable()]
public enum ScreenFormat
{
	Default1x,
	Deafult2x,
	Default3x,
	iPhone3G,
	iPhone4,
	iPhone5,
	iPhone6,
	iPhone6Plus,
}

[Serializable()]
public enum Orientation
{
	Both,
	Landscape,
	Portrait,
}

[Serializable()]
public enum ENUM_GamePadButtons
{
	ButtonLeft,
	ButtonRight,
	ButtonUp,
	ButtonDown,
	ButtonA,
	ButtonB,
}

[Serializable()]
public enum TweenName
{
    LinearTween,
    EaseInQuad,
    EaseOutQuad,
    EaseInOutQuad,
    EaseInCubic,
    EaseOutCubic,
    EaseInOutCubic,
    EaseInQuart,
    EaseOutQuart,
    EaseInOutQuart,
    EaseInQuint,
    EaseOutQuint,
    EaseInOutQuint,
    EaseInSine,
    EaseOutSine,
    EaseInOutSine,
    EaseInExpo,
    EaseOutExpo,
    EaseInOutExpo,
    EaseInCirc,
    EaseOutCirc,
    EaseInOutCirc,
    EaseInElastic,
    EaseOutElastic,
    EaseInOutElastic,
    EaseInBack,
    EaseOutBack,
    EaseInOutBack,
    EaseInBounce,
    EaseOutBounce,
    EaseInOutBounce,
}
[Serializable()]
public enum ENUM_TM2_ProcessFloat
{
	Original,
	Round,
	Ceil,
	Floor
	
}
[Serializable()]
public enum ENUM_OrC_ScreenAxis
{
    Current,
  	Longest,
  	Shortest
}

[Serializable()]
public enum UiDisplayChildren
{
	Blocks,
  	Columns,
  	Inline
}
[Serializable()]
public enum opC_OrC_FillScreenStyle
{
	FillSmallest,
	FillLargest,
	FillRadial
}

[Serializable()]
public enum ENUM_opC_Puz_PuzzlePosition
{
	LeftOrTop,
	MiddleOrCenter,
	RightOrBottom
}

[Serializable()]
public enum MovementTransferOnJump
{
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked
}
/// <summary>
/// Explicit values 0 to 4 pin each state to a fixed integer.
/// </summary>
[Serializable()]
public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

[Serializable()]
public enum AAMode 
{
    FXAA2,
    FXAA3Console,
    FXAA1PresetA,
    FXAA1PresetB,
    NFAA,
    SSAA,
    DLAA,
}
/// <summary>
/// Explicit values 1, 2 and 4, so casting to int gives those numbers rather than 0 to 2.
/// </summary>
[Serializable()]
public enum DofBlurriness 
{
    Low = 1,
    High = 2,
    VeryHigh = 4
}
[Serializable()]
public enum Dof34QualitySetting 
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}
/// <summary>
/// Numbering starts at 2 and grows as resolution falls: High is 2 and Low is 4.
/// </summary>
[Serializable()]
public enum DofResolution 
{
    High = 2,
    Medium = 3,
    Low = 4,
}
[Serializable()]
public enum SunShaftsResolution 
{
    Low = 0,
    Normal = 1,
    High = 2,
}

[Serializable()]
public enum ShaftsScreenBlendMode 
{
    Screen = 0,
    Add = 1,
}

[Serializable()]
public enum HDRBloomMode 
{
    Auto = 0,
    On = 1,
    Off = 2,
}


[Serializable()]
public enum BloomScreenBlendMode 
{
   Screen = 0,  
   Add = 1,  
   }
[Serializable()]
public enum LensflareStyle34 
{
    Ghosting = 0,
    Anamorphic = 1,
    Combined = 2,
}
[Serializable()]
public enum TweakMode34 
{
    Basic = 0,
    Complex = 1,
}
/// <summary>
/// The values act as bits: BackgroundAndForeground, 0x3, equals Background | Foreground, though no
/// [Flags] attribute is declared.
/// </summary>
[Serializable()]
public enum BokehDestination 
{
    Background = 0x1,
    Foreground = 0x2,
    BackgroundAndForeground = 0x3,
}


[Serializable()]
public enum ColorCorrectionMode 
{
    Simple,
    Advanced,
}
[Serializable()]
public enum EdgeDetectMode 
{
    TriangleDepthNormals = 0,
    RobertsCrossDepthNormals = 1,
    SobelDepth = 2,
    SobelDepthThin = 3,
}
