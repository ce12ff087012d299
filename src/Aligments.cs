/*
 * Declares serializable enums for anti-aliasing modes, menu window actions, screen alignments,
 * image effect settings and start animations. Every member has an explicit integer value, so
 * values stored in scenes or prefabs stay tied to the same members if members are reordered.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum AAMode  {
	FXAA2 = 0,
	FXAA3Console = 1,
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	NFAA = 4,
	SSAA = 5,
	DLAA = 6,
}

/// <summary>
/// none is 0, so a freshly created or unset Action field reads as none.
/// </summary>
[System.Serializable]
public enum Action  {
	none = 0,
	close = 1,
	close_GoToNextWindow = 2,
	close_GoToPreviousWindow = 3,
	GoToNextWindow = 4,
	GoToPreviousWindow = 5,
	GoToWindow = 6,
	close_GoToWindow = 7,
	close_MenuManager = 8,
}

[System.Serializable]
public enum Aligments  {
	none = 0,
	center_center = 1,
	center_up = 2,
	center_down = 3,
	left_center = 4,
	left_up = 5,
	left_down = 6,
	right_center = 7,
	right_up = 8,
	right_down = 9,
	center_x = 10,
	center_y = 11,
	left = 12,
	right = 13,
	up = 14,
	down = 15,
}

[System.Serializable]
public enum BloomScreenBlendMode  {
	Screen = 0,
	Add = 1,
}

/// <summary>
/// There is no member with value 0, yet default(BokehDestination) is 0, so an unset field holds a
/// value that matches no name.
/// </summary>
[System.Serializable]
public enum BokehDestination  {
	Background = 1,
	Foreground = 2,
	BackgroundAndForeground = 3,
}

[System.Serializable]
public enum ColorCorrectionMode  {
	Simple = 0,
	Advanced = 1,
}

/// <summary>
/// Also has no 0 member, so its default value matches no name.
/// </summary>
[System.Serializable]
public enum Dof34QualitySetting  {
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}

/// <summary>
/// Values skip 3 and have no 0, so casts from arbitrary integers can produce unnamed values.
/// </summary>
[System.Serializable]
public enum DofBlurriness  {
	Low = 1,
	High = 2,
	VeryHigh = 4,
}

[System.Serializable]
public enum DofResolution  {
	High = 2,
	Medium = 3,
	Low = 4,
}

[System.Serializable]
public enum EdgeDetectMode  {
	TriangleDepthNormals = 0,
	RobertsCrossDepthNormals = 1,
	SobelDepth = 2,
	SobelDepthThin = 3,
	TriangleLuminance = 4,
}

[System.Serializable]
public enum HDRBloomMode  {
	Auto = 0,
	On = 1,
	Off = 2,
}

[System.Serializable]
public enum LensflareStyle34  {
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}

[System.Serializable]
public enum ShaftsScreenBlendMode  {
	Screen = 0,
	Add = 1,
}

[System.Serializable]
public enum StartAnimation  {
	none = 0,
	move_from_right = 1,
	move_from_left = 2,
	move_from_top = 3,
	move_from_bottom = 4,
}

[System.Serializable]
public enum SunShaftsResolution  {
	Low = 0,
	Normal = 1,
	High = 2,
}

[System.Serializable]
public enum TweakMode34  {
	Basic = 0,
	Complex = 1,
}
