// Stand-in for the uScript visual-scripting plug-in's runtime (uScriptLogic, the node attributes,
// the scene's master object and its start events, the lerper behind the interpolation nodes).
// Written from what the generated graphs and node files call; uScript itself is not on these
// machines.
// uScript's node files import System.ComponentModel (for DefaultValue) beside UnityEngine; in them
// Component names the engine's Component, as this alias makes it for the game's scripts here.
global using Component = UnityEngine.Component;
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.All)]
public class FriendlyNameAttribute : Attribute
{
   public readonly string Name;
   public readonly string Desc;

   public FriendlyNameAttribute(string name) : this(name, "") { }

   public FriendlyNameAttribute(string name, string desc)
   {
      Name = name;
      Desc = desc;
   }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodePath : Attribute
{
   public readonly string Value;
   public NodePath(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeHelp : Attribute
{
   public readonly string Value;
   public NodeHelp(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeToolTip : Attribute
{
   public readonly string Value;
   public NodeToolTip(string value) { Value = value; }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeAuthor : Attribute
{
   public readonly string Value;
   public readonly string Url;
   public NodeAuthor(string value, string url) { Value = value; Url = url; }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeCopyright : Attribute
{
   public readonly string Value;
   public NodeCopyright(string value) { Value = value; }
}

// Whether a node's socket is shown and whether it must be connected, in the uScript editor.
[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
public class SocketState : Attribute
{
   public readonly bool Visible;
   public readonly bool Locked;
   public SocketState(bool visible, bool locked) { Visible = visible; Locked = locked; }
}

// Base of every graph and node. A graph passes its owner object to each of its nodes.
public class uScriptLogic : MonoBehaviour
{
   private GameObject m_Parent;

   public virtual void SetParent(GameObject g)
   {
      m_Parent = g;
   }
}

// The listener a graph keeps for its OnGUI events.
public class uScript_GUI : MonoBehaviour
{
}

// Marks the scene's uScript master object, the one every graph hooks its scene events to.
public class uScript_MasterComponent : MonoBehaviour
{
   private static GameObject s_LatestMaster;

   // The master object of the scene: the latest one that woke, or any master still in the scene.
   public static GameObject LatestMaster
   {
      get
      {
         if (s_LatestMaster == null)
         {
            uScript_MasterComponent master = FindObjectOfType<uScript_MasterComponent>();
            s_LatestMaster = master != null ? master.gameObject : null;
         }
         return s_LatestMaster;
      }
   }

   void Awake()
   {
      s_LatestMaster = gameObject;
   }
}

// Sits on the master object and raises the scene's start events: uScriptStart when it starts,
// uScriptLateStart at the end of that first frame.
public class uScript_Global : MonoBehaviour
{
   public event EventHandler uScriptStart;
   public event EventHandler uScriptLateStart;

   private bool m_LateStarted;

   void Start()
   {
      if (uScriptStart != null) uScriptStart(this, EventArgs.Empty);
   }

   void LateUpdate()
   {
      if (m_LateStarted) return;
      m_LateStarted = true;
      if (uScriptLateStart != null) uScriptLateStart(this, EventArgs.Empty);
   }
}

// Runs one interpolation in scaled time and gives how far it is from the start value (0) to the
// end value (1), eased when smooth. A Loop starts over and a PingPong turns back after each pass,
// loopDelay seconds later, loopCount more times (-1: for ever).
public class uScript_Lerper
{
   public enum LoopType { None, Loop, PingPong }

   private enum State { Idle, Running, Paused, Done }

   private State m_State = State.Idle;
   private float m_Time, m_LoopDelay, m_Elapsed, m_Wait;
   private LoopType m_LoopType;
   private bool m_Smooth, m_Backwards;
   private int m_LoopsLeft;

   public bool Interpolating;
   public bool Finished;

   public void Begin(float time, LoopType loopType, float loopDelay, bool smooth, int loopCount)
   {
      m_Time = time;
      m_LoopType = loopType;
      m_LoopDelay = loopDelay;
      m_Smooth = smooth;
      m_LoopsLeft = loopCount;
      m_Elapsed = 0;
      m_Wait = 0;
      m_Backwards = false;
      m_State = State.Running;
      Finished = false;
      Interpolating = true;
      if (m_Time <= 0) Advance(0);
   }

   public void Stop()
   {
      if (m_State == State.Running) m_State = State.Paused;
      Interpolating = false;
      Finished = false;
   }

   public void Resume()
   {
      if (m_State == State.Paused) m_State = State.Running;
      Interpolating = m_State == State.Running;
      Finished = false;
   }

   // One frame of a driven node: false once it is idle, paused or already done.
   public bool Drive()
   {
      Interpolating = false;
      Finished = false;
      if (m_State != State.Running) return false;
      Interpolating = true;
      Advance(Time.deltaTime);
      return true;
   }

   private void Advance(float seconds)
   {
      if (m_Wait > 0)
      {
         m_Wait -= seconds;
         return;
      }
      m_Elapsed += seconds;
      if (m_Elapsed < m_Time) return;
      if (m_LoopType == LoopType.None || m_LoopsLeft == 0)
      {
         m_Elapsed = m_Time;
         m_State = State.Done;
         Interpolating = false;
         Finished = true;
         return;
      }
      // Another pass: a Loop starts over from the start value, a PingPong heads back.
      if (m_LoopsLeft > 0) m_LoopsLeft--;
      if (m_LoopType == LoopType.PingPong) m_Backwards = !m_Backwards;
      m_Elapsed = 0;
      m_Wait = m_LoopDelay;
   }

   public float Fraction
   {
      get
      {
         float t = m_Time > 0 ? Mathf.Clamp01(m_Elapsed / m_Time) : 1;
         if (m_Smooth) t = t * t * (3 - 2 * t);
         return m_Backwards ? 1 - t : t;
      }
   }
}
