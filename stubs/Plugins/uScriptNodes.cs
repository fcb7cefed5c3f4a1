// Stand-in for the uScript plug-in's stock nodes that the game's graphs call: delay, colour and
// float interpolation, fog colour, float set/subtract and float compare. Each does the node's work
// when its input is called and shows the result on its output sockets.
using System;
using UnityEngine;

// Fires Immediate when In is called and AfterDelay once Duration seconds of scaled time have
// passed, counted by the graph calling DrivenDelay each frame (the game's graph never asks for
// SingleFrame).
public class uScriptAct_Delay : uScriptLogic
{
   private float m_TimeLeft;
   private bool m_Waiting;

   public bool Immediate { get; private set; }
   public bool AfterDelay { get; private set; }

   public void In(float Duration, bool SingleFrame)
   {
      m_TimeLeft = Duration;
      m_Waiting = true;
      Immediate = true;
      AfterDelay = false;
   }

   public void Stop(float Duration, bool SingleFrame)
   {
      m_Waiting = false;
      Immediate = false;
      AfterDelay = false;
   }

   // Counts one frame; true while the delay is pending and on the frame it fires.
   public bool DrivenDelay()
   {
      Immediate = false;
      AfterDelay = false;
      if (!m_Waiting) return false;
      m_TimeLeft -= Time.deltaTime;
      if (m_TimeLeft <= 0)
      {
         m_Waiting = false;
         AfterDelay = true;
      }
      return true;
   }
}

// Eases a value from startValue to endValue over time seconds (smooth or linear); the colour
// and float nodes differ only in how they blend.
public abstract class uScriptAct_InterpolateLinearSmooth<T> : uScriptLogic
{
   private readonly uScript_Lerper m_Lerper = new uScript_Lerper();
   private T m_Start, m_End;

   public bool Interpolating { get { return m_Lerper.Interpolating; } }
   public bool Finished { get { return m_Lerper.Finished; } }

   public void Begin(T startValue, T endValue, float time, uScript_Lerper.LoopType loopType, float loopDelay, bool smooth, int loopCount, out T currentValue)
   {
      m_Start = startValue;
      m_End = endValue;
      m_Lerper.Begin(time, smooth);
      currentValue = Blend(m_Start, m_End, m_Lerper.Fraction);
   }

   public void Stop(T startValue, T endValue, float time, uScript_Lerper.LoopType loopType, float loopDelay, bool smooth, int loopCount, out T currentValue)
   {
      m_Lerper.Stop();
      currentValue = Blend(m_Start, m_End, m_Lerper.Fraction);
   }

   public void Resume(T startValue, T endValue, float time, uScript_Lerper.LoopType loopType, float loopDelay, bool smooth, int loopCount, out T currentValue)
   {
      m_Lerper.Resume();
      currentValue = Blend(m_Start, m_End, m_Lerper.Fraction);
   }

   public bool Driven(out T currentValue)
   {
      bool driven = m_Lerper.Drive();
      currentValue = Blend(m_Start, m_End, m_Lerper.Fraction);
      return driven;
   }

   protected abstract T Blend(T start, T end, float fraction);
}

public class uScriptAct_InterpolateColorLinearSmooth : uScriptAct_InterpolateLinearSmooth<Color>
{
   protected override Color Blend(Color start, Color end, float fraction)
   {
      return Color.Lerp(start, end, fraction);
   }
}

public class uScriptAct_InterpolateFloatLinearSmooth : uScriptAct_InterpolateLinearSmooth<float>
{
   protected override float Blend(float start, float end, float fraction)
   {
      return start + (end - start) * fraction;
   }
}

public class uScriptAct_RenderSettingsSetFogColor : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(Color fogColor)
   {
      RenderSettings.fogColor = fogColor;
   }
}

public class uScriptAct_RenderSettingsGetFogColor : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(out Color FogColor)
   {
      FogColor = RenderSettings.fogColor;
   }
}

public class uScriptAct_SetFloat : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(float Value, out float Target)
   {
      Target = Value;
   }
}

// A - B, as a float and rounded to the nearest int.
public class uScriptAct_SubtractFloat : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(float A, float B, out float FloatResult, out int IntResult)
   {
      FloatResult = A - B;
      IntResult = Convert.ToInt32(FloatResult);
   }
}

// Compares A with B: GreaterThanOrEqualTo or LessThan.
public class uScriptCon_CompareFloat : uScriptLogic
{
   public bool GreaterThanOrEqualTo { get; private set; }
   public bool LessThan { get; private set; }

   public void In(float A, float B)
   {
      GreaterThanOrEqualTo = A >= B;
      LessThan = A < B;
   }
}
