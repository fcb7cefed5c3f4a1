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
   public FriendlyNameAttribute(string name) { }
   public FriendlyNameAttribute(string name, string desc) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodePath : Attribute
{
   public NodePath(string value) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeHelp : Attribute
{
   public NodeHelp(string value) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeToolTip : Attribute
{
   public NodeToolTip(string value) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeAuthor : Attribute
{
   public NodeAuthor(string value, string url) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class NodeCopyright : Attribute
{
   public NodeCopyright(string value) { }
}

// Whether a node's socket is shown and whether it must be connected, in the uScript editor.
[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
public class SocketState : Attribute
{
   public SocketState(bool visible, bool locked) { }
}

// Base of every graph and node. A graph passes its owner object to each of its nodes; the nodes
// here do not need it.
public class uScriptLogic : MonoBehaviour
{
   public virtual void SetParent(GameObject g)
   {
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

   // The master object of the scene: the latest one that woke.
   public static GameObject LatestMaster
   {
      get { return s_LatestMaster; }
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
// end value (1), eased when smooth. The game's graph never loops, so it has no loop settings.
public class uScript_Lerper
{
   public enum LoopType { None }

   private enum State { Idle, Running, Paused, Done }

   private State m_State = State.Idle;
   private float m_Time, m_Elapsed;
   private bool m_Smooth;

   public bool Interpolating;
   public bool Finished;

   public void Begin(float time, bool smooth)
   {
      m_Time = time;
      m_Smooth = smooth;
      m_Elapsed = 0;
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
      m_Elapsed += seconds;
      if (m_Elapsed < m_Time) return;
      m_Elapsed = m_Time;
      m_State = State.Done;
      Interpolating = false;
      Finished = true;
   }

   public float Fraction
   {
      get
      {
         float t = m_Time > 0 ? Mathf.Clamp01(m_Elapsed / m_Time) : 1;
         if (m_Smooth) t = t * t * (3 - 2 * t);
         return t;
      }
   }
}
