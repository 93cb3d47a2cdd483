using System;
using UnityEngine;

public class CameraPostEffectManager : RenderManager<CameraPostEffectManager, Msg.PostEffectFilter>
{
	/// <summary>
	/// Static, so one switch covers every instance; it gates the per-handler Debug.Log lines but
	/// not the unknown-command warning in doRender.
	/// </summary>
	public static bool LogEnabled;

	/// <summary>
	/// Cached post-effect material shared by the colour filter, blend colour filter and fast noise
	/// handlers; each of them fetches it from CameraManager on first use.
	/// </summary>
	private Material effect3d_;

	/// <summary>
	/// Shader property IDs are resolved once in Awake so the Material setters below can use
	/// integers instead of looking up names on every call.
	/// </summary>
	private int color1_;

	private int color2_;

	private int blendColor_;

	/// <summary>
	/// Six IDs for the fast noise shader: a power, a minimum Y and a maximum Y for each of the up
	/// and down wave.
	/// </summary>
	private int fastNoiseUpSinPower_;

	private int fastNoiseUpSinYMin_;

	private int fastNoiseUpSinYMax_;

	private int fastNoiseDownSinPower_;

	private int fastNoiseDownSinYMin_;

	private int fastNoiseDownSinYMax_;

	protected override void Awake()
	{
		// Base setup runs first, then the IDs are resolved; the handlers rely on these fields when
		// they call SetColor and SetFloat.
		base.Awake();
		color1_ = Shader.PropertyToID("_Color1");
		color2_ = Shader.PropertyToID("_Color2");
		blendColor_ = Shader.PropertyToID("_BlendColor");
		fastNoiseUpSinPower_ = Shader.PropertyToID("_up_sin_power");
		fastNoiseUpSinYMin_ = Shader.PropertyToID("_up_sin_y_min");
		fastNoiseUpSinYMax_ = Shader.PropertyToID("_up_sin_y_max");
		fastNoiseDownSinPower_ = Shader.PropertyToID("_down_sin_power");
		fastNoiseDownSinYMin_ = Shader.PropertyToID("_down_sin_y_min");
		fastNoiseDownSinYMax_ = Shader.PropertyToID("_down_sin_y_max");
	}

	/// <summary>
	/// Selects one of nine colour-mode keywords and uploads two colours; only entries with CameraNo
	/// 0 reach the material.
	/// </summary>
	private void PostEffectColorFilter(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		// The wire value is zero-based while the switch is one-based, with 0 meaning none: I[0] =
		// 2 gives colorMode 3 and enables _COLORMODE_POWER, and I[0] = -1 gives 0, which lands in
		// the default branch.
		int colorMode = filter.I[0] + 1;
		Color color1 = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
		Color color2 = new Color(filter.F[4], filter.F[5], filter.F[6], filter.F[7]);
		// The F list must hold at least ten entries; all of them are indexed before the camera
		// check, so a shorter list throws even when CameraNo would have made the call return
		// early.
		_ = filter.F[8];
		_ = filter.F[9];
		// State 0 switches the effect off by forcing the default branch, whatever mode I[0] asked
		// for.
		if (filter.State == 0)
		{
			colorMode = 0;
		}
		// Returns before the material is fetched or changed, so an entry for any other camera has
		// no effect.
		if (filter.CameraNo != 0)
		{
			return;
		}
		// The cast makes the comparison use Unity's overloaded equality, which also treats a
		// destroyed material as null, so a destroyed material is fetched again.
		if ((UnityEngine.Object)effect3d_ == (UnityEngine.Object)null)
		{
			effect3d_ = SerializedMonoSingleton<CameraManager>.Instance.CameraPostEffect.material;
		}
		// Every branch enables exactly one of the nine _COLORMODE_ keywords and disables the other
		// eight, so a new mode never stacks on top of an earlier one. Adding a mode means adding
		// its Disable call to every branch.
		switch (colorMode)
		{
		case 1:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.EnableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		case 2:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.EnableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		case 3:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.EnableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		case 4:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.EnableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		case 5:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.EnableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		case 6:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.EnableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		case 7:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.EnableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		case 8:
			effect3d_.DisableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.EnableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		// Catches 0 (State 0 or I[0] = -1) and any value above 8; for example I[0] = 8 gives 9 and
		// falls back to _COLORMODE_NONE.
		default:
			effect3d_.EnableKeyword("_COLORMODE_NONE");
			effect3d_.DisableKeyword("_COLORMODE_SCALE");
			effect3d_.DisableKeyword("_COLORMODE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_POWER");
			effect3d_.DisableKeyword("_COLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_COLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_COLORMODE_REVERSAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
			effect3d_.DisableKeyword("_COLORMODE_REVERSE_POWER");
			break;
		}
		// Both colours are written even in NONE mode, so the material always holds the latest
		// entry's colours.
		effect3d_.SetColor(color1_, color1);
		effect3d_.SetColor(color2_, color2);
	}

	/// <summary>
	/// Selects one of four blend keywords from I[0] and uploads the blend colour from F[0..3].
	/// Unlike the colour filter, it does not skip entries with a non-zero CameraNo.
	/// </summary>
	private void PostEffectBlendColorFilter(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		// Same zero-based shift as the colour filter: I[0] = 0 gives 1 and enables
		// _BLENDCOLORMODE_ADDITIONAL, and I[0] = 2 gives 3 and enables _BLENDCOLORMODE_REVERSAL.
		int blendMode = filter.I[0] + 1;
		Color blendColor = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
		if (filter.State == 0)
		{
			blendMode = 0;
		}
		int cameraNo = filter.CameraNo;
		if ((UnityEngine.Object)effect3d_ == (UnityEngine.Object)null)
		{
			effect3d_ = SerializedMonoSingleton<CameraManager>.Instance.CameraPostEffect.material;
		}
		// Exactly one _BLENDCOLORMODE_ keyword is left enabled. State 0 and any value outside 1..3
		// fall to _BLENDCOLORMODE_NONE.
		switch (blendMode)
		{
		case 1:
			effect3d_.DisableKeyword("_BLENDCOLORMODE_NONE");
			effect3d_.EnableKeyword("_BLENDCOLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
			break;
		case 2:
			effect3d_.DisableKeyword("_BLENDCOLORMODE_NONE");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
			effect3d_.EnableKeyword("_BLENDCOLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
			break;
		case 3:
			effect3d_.DisableKeyword("_BLENDCOLORMODE_NONE");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
			effect3d_.EnableKeyword("_BLENDCOLORMODE_REVERSAL");
			break;
		default:
			effect3d_.EnableKeyword("_BLENDCOLORMODE_NONE");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
			effect3d_.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
			break;
		}
		// Written after the keyword change in every mode, including NONE.
		effect3d_.SetColor(blendColor_, blendColor);
	}

	/// <summary>
	/// Reads four X/Y pairs from F[0..7] and indexes F[8], so F needs at least nine entries. The
	/// material is not touched.
	/// </summary>
	private void PostEffectBoxFilter(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		float x = filter.F[0];
		float y = filter.F[1];
		float x2 = filter.F[2];
		float y2 = filter.F[3];
		float x3 = filter.F[4];
		float y3 = filter.F[5];
		float x4 = filter.F[6];
		float y4 = filter.F[7];
		_ = filter.F[8];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][BoxFilter]");
		}
	}

	private void PostEffectSquareBlur(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][SquareBlur]");
		}
	}

	private void PostEffectGaussBlur(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.I[1];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
	}

	private void PostEffectRadialBlur(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.I[1];
		_ = filter.I[2];
		new Vector2(filter.F[0], filter.F[1]);
		_ = filter.F[2];
		_ = filter.F[3];
		_ = filter.F[4];
		_ = filter.F[5];
		_ = filter.F[6];
		_ = filter.F[7];
		_ = filter.F[8];
		_ = filter.F[9];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][RadialBlur]");
		}
	}

	private void PostEffectBloom(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		_ = filter.F[3];
		_ = filter.F[4];
		_ = filter.F[5];
		_ = filter.F[6];
		_ = filter.F[7];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][Bloom]");
		}
	}

	private void PostEffectGlare(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.I[1];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		_ = filter.F[3];
		_ = filter.F[4];
		_ = filter.F[5];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][Glare]");
		}
	}

	private void PostEffectLensGodray(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.I[1];
		_ = filter.I[2];
		new Vector4(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
		_ = filter.F[4];
		new Color(filter.F[5], filter.F[6], filter.F[7], filter.F[8]);
		_ = filter.F[9];
		_ = filter.F[10];
		_ = filter.F[11];
		_ = filter.F[12];
		_ = filter.F[13];
		_ = filter.F[14];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][LensGodray]");
		}
	}

	private void PostEffectHeatShimmer(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		new Vector2(filter.F[1], filter.F[2]);
		new Vector2(filter.F[3], filter.F[4]);
		new Vector2(filter.F[5], filter.F[6]);
		new Vector2(filter.F[7], filter.F[8]);
		new Vector2(filter.F[9], filter.F[10]);
		_ = filter.F[11];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][HeatShimmer]");
		}
	}

	private void PostEffectFxaa(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][Fxaa]");
		}
	}

	private void PostEffectFog(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.I[1];
		_ = filter.I[2];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		_ = filter.F[3];
		_ = filter.F[4];
		_ = filter.F[5];
		_ = filter.F[6];
		_ = filter.F[7];
		_ = filter.F[8];
		_ = filter.F[9];
		_ = filter.F[10];
		_ = filter.F[11];
		new Color(filter.F[12], filter.F[13], filter.F[14], filter.F[15]);
		new Color(filter.F[16], filter.F[17], filter.F[18], filter.F[19]);
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][Fog]");
		}
	}

	private void PostEffectZFog(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		_ = filter.F[3];
		_ = filter.F[4];
		_ = filter.F[5];
		new Color(filter.F[6], filter.F[7], filter.F[8], filter.F[9]);
		new Color(filter.F[10], filter.F[11], filter.F[12], filter.F[13]);
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][ZFog]");
		}
	}

	private void PostEffectHFog(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		_ = filter.F[3];
		_ = filter.F[4];
		_ = filter.F[5];
		new Color(filter.F[6], filter.F[7], filter.F[8], filter.F[9]);
		new Color(filter.F[10], filter.F[11], filter.F[12], filter.F[13]);
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][HFog]");
		}
	}

	/// <summary>
	/// Takes no parameters; it logs only.
	/// </summary>
	private void PostEffectDepthLinear(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][DepthLinear]");
		}
	}

	private void PostEffectDepthEdge(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		new Color(filter.F[3], filter.F[4], filter.F[5], filter.F[6]);
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][DepthEdge]");
		}
	}

	private void PostEffectDepthAA(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		_ = filter.F[1];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][DepthAA]");
		}
	}

	/// <summary>
	/// Takes no parameters; it logs only.
	/// </summary>
	private void PostEffectHighLuminance(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][HighLuminance]");
		}
	}

	/// <summary>
	/// Takes no parameters; it logs only.
	/// </summary>
	private void PostEffectAverageLuminance(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][AverageLuminance]");
		}
	}

	/// <summary>
	/// Needs at least two entries in F and none in I.
	/// </summary>
	private void PostEffectToneMap(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.F[0];
		_ = filter.F[1];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][ToneMap]");
		}
	}

	private void PostEffectGradationYColor(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
		new Color(filter.F[4], filter.F[5], filter.F[6], filter.F[7]);
		new Color(filter.F[8], filter.F[9], filter.F[10], filter.F[11]);
		new Color(filter.F[12], filter.F[13], filter.F[14], filter.F[15]);
		_ = filter.F[16];
		_ = filter.F[17];
		_ = filter.F[18];
		_ = filter.F[19];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][GradationYColor]");
		}
	}

	private void PostEffectDOF(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		// Shifted like the colour modes, so I[0] = 0 is logged as Type:1.
		int dofType = filter.I[0] + 1;
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		_ = filter.F[3];
		_ = filter.F[4];
		_ = filter.F[5];
		_ = filter.F[6];
		_ = filter.F[7];
		_ = filter.F[8];
		_ = filter.F[9];
		_ = filter.F[10];
		_ = filter.F[11];
		_ = filter.F[12];
		_ = filter.F[13];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log($"[PostEffectFilter][DOF] State:{filter.State} Command:{filter.Command} Type:{dofType}");
		}
	}

	private void PostEffectBloomNdr(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		_ = filter.F[1];
		_ = filter.F[2];
		_ = filter.F[3];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][BloomNdr]");
		}
	}

	private void PostEffectTouchFilter(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		_ = filter.I[0];
		_ = filter.F[0];
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][TouchFilter]");
		}
	}

	/// <summary>
	/// Turns the _FAST_NOISE keyword on or off and writes its six float properties to the shared
	/// material.
	/// </summary>
	private void PostEffectFastNoize(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		// In the wire layout the down wave comes first and maximum comes before minimum: F = {0.5,
		// 1, 0, ...} gives down power 0.5, down Y max 1 and down Y min 0. The lists must hold six
		// floats.
		float downPower = filter.F[0];
		float downYMax = filter.F[1];
		float downYMin = filter.F[2];
		float upPower = filter.F[3];
		float upYMax = filter.F[4];
		float upYMin = filter.F[5];
		if ((UnityEngine.Object)effect3d_ == (UnityEngine.Object)null)
		{
			effect3d_ = SerializedMonoSingleton<CameraManager>.Instance.CameraPostEffect.material;
		}
		// When the effect is off, all six properties are reset to 0 as well as the keyword being
		// disabled, so a later enable starts only from the values it sends.
		if (filter.State == 0)
		{
			effect3d_.DisableKeyword("_FAST_NOISE");
			effect3d_.SetFloat(fastNoiseUpSinPower_, 0f);
			effect3d_.SetFloat(fastNoiseUpSinYMin_, 0f);
			effect3d_.SetFloat(fastNoiseUpSinYMax_, 0f);
			effect3d_.SetFloat(fastNoiseDownSinPower_, 0f);
			effect3d_.SetFloat(fastNoiseDownSinYMin_, 0f);
			effect3d_.SetFloat(fastNoiseDownSinYMax_, 0f);
		}
		else
		{
			// When State is non-zero, the keyword is enabled and each property gets its matching
			// slot; this branch never checks CameraNo.
			effect3d_.EnableKeyword("_FAST_NOISE");
			effect3d_.SetFloat(fastNoiseUpSinPower_, upPower);
			effect3d_.SetFloat(fastNoiseUpSinYMin_, upYMin);
			effect3d_.SetFloat(fastNoiseUpSinYMax_, upYMax);
			effect3d_.SetFloat(fastNoiseDownSinPower_, downPower);
			effect3d_.SetFloat(fastNoiseDownSinYMin_, downYMin);
			effect3d_.SetFloat(fastNoiseDownSinYMax_, downYMax);
		}
	}

	/// <summary>
	/// Takes no parameters; it logs only.
	/// </summary>
	private void PostEffectAlphaLuminance(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][AlphaLuminance]");
		}
	}

	/// <summary>
	/// Needs four entries in F, read as one RGBA colour.
	/// </summary>
	private void PostEffectFill(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter)
	{
		new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
		if (LogEnabled)
		{
			UnityEngine.Debug.Log("[PostEffectFilter][Fill]");
		}
	}

	/// <summary>
	/// Override through which the base RenderManager passes each PostEffectFilter message.
	/// </summary>
	protected override void doRender(Msg.PostEffectFilter mes)
	{
		// An empty list returns before any handler runs or the material is touched.
		if (mes.Filters.Count == 0)
		{
			return;
		}
		// Entries are applied in list order. Because the material is shared, a later colour
		// filter, blend or fast noise entry overwrites the state set by an earlier one in the same
		// message.
		for (int i = 0; i < mes.Filters.Count; i++)
		{
			Msg.PostEffectFilter.Types.PostEffectFilterInfo filter = mes.Filters[i];
			// Each matched case moves on to the next entry with continue, so only commands with no
			// case reach the warning below the switch.
			switch (filter.Command)
			{
			case Msg.PostProcessCommand.PostProcessFastNoize:
				PostEffectFastNoize(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessTouchFilter:
				PostEffectTouchFilter(filter);
				continue;
			// Plain and animated variants go to the same handler, so the handler cannot tell them
			// apart except through filter.Command.
			case Msg.PostProcessCommand.PostProcessHeatShimmer:
			case Msg.PostProcessCommand.PostProcessAnmHeatShimmer:
				PostEffectHeatShimmer(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessFill:
				PostEffectFill(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessFxaa:
				PostEffectFxaa(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessAlphaLuminance:
				PostEffectAlphaLuminance(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessDof:
			case Msg.PostProcessCommand.PostProcessAnmPhysicalDof:
			case Msg.PostProcessCommand.PostProcessAnmSeparateDof:
				PostEffectDOF(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessBlendColorFilter:
				PostEffectBlendColorFilter(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessGlare:
			case Msg.PostProcessCommand.PostProcessAnmGlare:
				PostEffectGlare(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessGaussBlur:
			case Msg.PostProcessCommand.PostProcessAnmGaussBlur:
				PostEffectGaussBlur(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessLensGodray:
			case Msg.PostProcessCommand.PostProcessAnmLensGodray:
				PostEffectLensGodray(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessSquareBlur:
			case Msg.PostProcessCommand.PostProcessAnmSquareBlur:
				PostEffectSquareBlur(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessRadialBlur:
			case Msg.PostProcessCommand.PostProcessAnmRadialBlur:
				PostEffectRadialBlur(filter);
				continue;
			// Only the animated box filter command has a case here; a plain box filter command
			// would reach the unknown-command warning.
			case Msg.PostProcessCommand.PostProcessAnmBoxFilter:
				PostEffectBoxFilter(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessHighLuminance:
				PostEffectHighLuminance(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessDepthEdge:
			case Msg.PostProcessCommand.PostProcessAnmDepthEdge:
				PostEffectDepthEdge(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessAverageLuminance:
				PostEffectAverageLuminance(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessDepthAA:
			case Msg.PostProcessCommand.PostProcessAnmDepthAA:
				PostEffectDepthAA(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessGradationYColor:
			case Msg.PostProcessCommand.PostProcessAnmGradationYColor:
				PostEffectGradationYColor(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessBloomNdr:
				PostEffectBloomNdr(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessColorFilter:
			case Msg.PostProcessCommand.PostProcessAnmColorFilter:
				PostEffectColorFilter(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessToneMap:
			case Msg.PostProcessCommand.PostProcessAnmToneMap:
				PostEffectToneMap(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessDepthLinear:
				PostEffectDepthLinear(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessBloom:
			case Msg.PostProcessCommand.PostProcessAnmBloom:
				PostEffectBloom(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessZFog:
			case Msg.PostProcessCommand.PostProcessAnmZFog:
				PostEffectZFog(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessFog:
			case Msg.PostProcessCommand.PostProcessAnmFog:
				PostEffectFog(filter);
				continue;
			case Msg.PostProcessCommand.PostProcessHFog:
			case Msg.PostProcessCommand.PostProcessAnmHFog:
				PostEffectHFog(filter);
				continue;
			}
			// Logged for every unmatched entry, even when LogEnabled is off; the loop then goes on
			// to the rest of the list.
			UnityEngine.Debug.LogWarning($"[CameraManager] unknown Command:{filter.Command}");
		}
	}
}
