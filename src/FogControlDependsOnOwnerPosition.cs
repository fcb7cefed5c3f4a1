/*
 * Runs a timed fog-and-stop sequence that starts when the current uScript master object raises
 * uScriptStart. Each of three delays is timed from that start. When one ends, the scene fog blends
 * to ChangeFog1Color, the fog blends to ChangeFog2Color, or the Speed of the SimpleMove on
 * StopTarget ramps down to zero. Before any delay starts, changeFog1, changeFog2 and StopCamera
 * are each reduced by DistanceBoost.UsedBoostTime. If a fog delay comes out below zero, its color
 * is applied at once instead of blended. Control passes through Relay_ methods, each of which
 * loads inputs into a node object and follows the node's outputs to the next relay. Running delays
 * and blends advance through Update, which calls each node's driven relay while that node's Driven
 * flag stays true.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;
using UnityEngine.UI;
using UnityEngine.Advertisements;




[System.Serializable]
[FriendlyNameAttribute("Untitled", "")]
[NodePath("Graphs")]
public class FogControlDependsOnOwnerPosition : uScriptLogic
{
   /// <summary>
   /// Owner object stored by SetParent. SetParent also passes the same object on to every node
   /// instance.
   /// </summary>
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// False until OnEnable or Start has run the listener sync, and set back to false by OnDisable.
   /// While it is false, SyncEventListeners fetches the master object again and subscribes the
   /// start handlers again.
   /// </summary>
   private bool m_RegisteredForEvents = false;


   /// <summary>
   /// Speed of StopTarget's SimpleMove, captured by Relay_In_21 when the StopCamera delay ends. It
   /// becomes the start value of the speed ramp, so the ramp begins at the live speed instead of
   /// jumping to a fixed value.
   /// </summary>
   private System.Single local_23_System_Single = (float)0;
   /// <summary>
   /// Object whose SimpleMove component has its Speed read and then driven down. If it is null or
   /// has no SimpleMove, the read yields 0 and every write is dropped.
   /// </summary>
   public UnityEngine.GameObject StopTarget;/// UnityEngine.GameObject
   private UnityEngine.GameObject StopTarget_previous;
   /// <summary>
   /// Seconds after uScriptStart before the blend to ChangeFog1Color begins. Relay_In_59 overwrites
   /// this field with itself minus DistanceBoost.UsedBoostTime, e.g. 100 - 30 = 70. If the result
   /// is below 0, Relay_In_61 applies ChangeFog1Color immediately instead of waiting.
   /// </summary>
   public System.Single changeFog1 = (float)100;/// System.Single
   /// <summary>
   /// End color of the first fog blend. The same color is set directly, without a blend, when
   /// changeFog1 ends up negative. Defaults to opaque black.
   /// </summary>
   public UnityEngine.Color ChangeFog1Color = new UnityEngine.Color(0f, 0f, 0f, 1f);/// UnityEngine.Color
   /// <summary>
   /// Seconds after uScriptStart before the blend to ChangeFog2Color begins. It is reduced by
   /// UsedBoostTime in Relay_In_72, e.g. 200 - 30 = 170, and tested against 0 only on the branch
   /// where changeFog1 was already negative.
   /// </summary>
   public System.Single changeFog2 = (float)200;/// System.Single
   /// <summary>
   /// End color of the second fog blend, also applied directly when changeFog2 ends up negative.
   /// Defaults to opaque black.
   /// </summary>
   public UnityEngine.Color ChangeFog2Color = new UnityEngine.Color(0f, 0f, 0f, 1f);/// UnityEngine.Color
   /// <summary>
   /// Latest output of the second color interpolation. Relay_In_11 writes it into the fog on every
   /// step.
   /// </summary>
   UnityEngine.Color local_12_UnityEngine_Color = new UnityEngine.Color(0f, 0f, 0f, 1f);/// UnityEngine.Color
   /// <summary>
   /// Latest output of the first color interpolation. Relay_In_0 writes it into the fog on every
   /// step.
   /// </summary>
   UnityEngine.Color local_4_UnityEngine_Color = new UnityEngine.Color(0f, 0f, 0f, 1f);/// UnityEngine.Color
   /// <summary>
   /// Fog color read from render settings by Relay_In_5 or Relay_In_8 just before a blend begins.
   /// Each blend therefore starts from whatever color the fog has at that moment, including a color
   /// left there by the other blend or by a direct set.
   /// </summary>
   UnityEngine.Color local_curen_fog_color_UnityEngine_Color = new UnityEngine.Color(0f, 0f, 0f, 1f);/// UnityEngine.Color
   /// <summary>
   /// Seconds after uScriptStart before the speed ramp starts. It is reduced by UsedBoostTime like
   /// the fog delays, e.g. 280 - 30 = 250. Unlike those, it is never compared with zero: every
   /// branch ends up starting this delay.
   /// </summary>
   public System.Single StopCamera = (float)280;/// System.Single
   /// <summary>
   /// Duration in seconds of the ramp of SimpleMove.Speed from its captured value down to 0. With
   /// 1, a speed of 12 reaches 0 one second after the ramp begins.
   /// </summary>
   public System.Single StopSpeed = (float)1;/// System.Single
   /// <summary>
   /// Duration in seconds of each fog color blend. Both the ChangeFog1Color and the ChangeFog2Color
   /// blends use it.
   /// </summary>
   public System.Single time = (float)3;/// System.Single
   /// <summary>
   /// Sets the ambient fog color.
   /// </summary>
   uScriptAct_RenderSettingsSetFogColor logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_0 = new uScriptAct_RenderSettingsSetFogColor( );
   UnityEngine.Color logic_uScriptAct_RenderSettingsSetFogColor_fogColor_0 = UnityEngine.Color.black;
   System.Boolean logic_uScriptAct_RenderSettingsSetFogColor_Out_0 = true;
   /// <summary>
   /// Interpolates from the specified start color to the specified end color within the specified amount of time and continies to loop for the specified number of times if required.
   /// </summary>
   uScriptAct_InterpolateColorLinearSmooth logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1 = new uScriptAct_InterpolateColorLinearSmooth( );
   /// <summary>
   /// Start, end and time inputs for the first blend are reassigned on every relay into this node.
   /// loopType None, loopDelay 0 and loopCount -1 below are never changed in this class.
   /// </summary>
   UnityEngine.Color logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1 = UnityEngine.Color.black;
   UnityEngine.Color logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1 = UnityEngine.Color.black;
   System.Single logic_uScriptAct_InterpolateColorLinearSmooth_time_1 = (float)0;
   uScript_Lerper.LoopType logic_uScriptAct_InterpolateColorLinearSmooth_loopType_1 = uScript_Lerper.LoopType.None;
   System.Single logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_1 = (float)0;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_smooth_1 = (bool)true;
   System.Int32 logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_1 = (int)-1;
   UnityEngine.Color logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Started_1 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Stopped_1 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Interpolating_1 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Finished_1 = (bool)true;
   /// <summary>
   /// Set true whenever the first blend is begun, stopped or resumed. While it is true, Update
   /// calls Relay_Driven_1 each frame, and it turns false once the node's Driven call returns
   /// false.
   /// </summary>
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Driven_1;
   /// <summary>
   /// Gets the ambient fog color.
   /// </summary>
   uScriptAct_RenderSettingsGetFogColor logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_5 = new uScriptAct_RenderSettingsGetFogColor( );
   UnityEngine.Color logic_uScriptAct_RenderSettingsGetFogColor_FogColor_5;
   System.Boolean logic_uScriptAct_RenderSettingsGetFogColor_Out_5 = true;
   /// <summary>
   /// Gets the ambient fog color.
   /// </summary>
   uScriptAct_RenderSettingsGetFogColor logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_8 = new uScriptAct_RenderSettingsGetFogColor( );
   UnityEngine.Color logic_uScriptAct_RenderSettingsGetFogColor_FogColor_8;
   System.Boolean logic_uScriptAct_RenderSettingsGetFogColor_Out_8 = true;
   /// <summary>
   /// Interpolates from the specified start color to the specified end color within the specified amount of time and continies to loop for the specified number of times if required.
   /// </summary>
   uScriptAct_InterpolateColorLinearSmooth logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10 = new uScriptAct_InterpolateColorLinearSmooth( );
   /// <summary>
   /// Inputs for the second blend, refreshed from local_curen_fog_color, ChangeFog2Color and time
   /// on every relay into node 10.
   /// </summary>
   UnityEngine.Color logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10 = UnityEngine.Color.black;
   UnityEngine.Color logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10 = UnityEngine.Color.black;
   System.Single logic_uScriptAct_InterpolateColorLinearSmooth_time_10 = (float)0;
   uScript_Lerper.LoopType logic_uScriptAct_InterpolateColorLinearSmooth_loopType_10 = uScript_Lerper.LoopType.None;
   System.Single logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_10 = (float)0;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_smooth_10 = (bool)true;
   System.Int32 logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_10 = (int)-1;
   UnityEngine.Color logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Started_10 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Stopped_10 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Interpolating_10 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Finished_10 = (bool)true;
   /// <summary>
   /// Same role as Driven_1, but for the second blend: while true, Update calls Relay_Driven_10
   /// each frame.
   /// </summary>
   System.Boolean logic_uScriptAct_InterpolateColorLinearSmooth_Driven_10;
   /// <summary>
   /// Sets the ambient fog color.
   /// </summary>
   uScriptAct_RenderSettingsSetFogColor logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_11 = new uScriptAct_RenderSettingsSetFogColor( );
   UnityEngine.Color logic_uScriptAct_RenderSettingsSetFogColor_fogColor_11 = UnityEngine.Color.black;
   System.Boolean logic_uScriptAct_RenderSettingsSetFogColor_Out_11 = true;
   /// <summary>
   /// Delays by the specified amount and triggers the relay on its completion.
   /// </summary>
   uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_13 = new uScriptAct_Delay( );
   /// <summary>
   /// Copied from changeFog1 each time a relay feeds this delay node, so it reflects the value
   /// after the UsedBoostTime subtraction.
   /// </summary>
   System.Single logic_uScriptAct_Delay_Duration_13 = (float)0;/// System.Single
   System.Boolean logic_uScriptAct_Delay_SingleFrame_13 = (bool)false;/// System.Boolean
   System.Boolean logic_uScriptAct_Delay_Immediate_13 = true;
   System.Boolean logic_uScriptAct_Delay_AfterDelay_13 = true;
   System.Boolean logic_uScriptAct_Delay_Stopped_13 = true;
   /// <summary>
   /// While true, Update polls this delay every frame through Relay_DrivenDelay_13.
   /// </summary>
   System.Boolean logic_uScriptAct_Delay_DrivenDelay_13;
   /// <summary>
   /// Delays by the specified amount and triggers the relay on its completion.
   /// </summary>
   uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_15 = new uScriptAct_Delay( );
   /// <summary>
   /// Copied from changeFog2 each time a relay feeds this delay node.
   /// </summary>
   System.Single logic_uScriptAct_Delay_Duration_15 = (float)0;/// System.Single
   System.Boolean logic_uScriptAct_Delay_SingleFrame_15 = (bool)false;/// System.Boolean
   System.Boolean logic_uScriptAct_Delay_Immediate_15 = true;
   System.Boolean logic_uScriptAct_Delay_AfterDelay_15 = true;
   System.Boolean logic_uScriptAct_Delay_Stopped_15 = true;
   /// <summary>
   /// While true, Update polls the changeFog2 delay every frame through Relay_DrivenDelay_15.
   /// </summary>
   System.Boolean logic_uScriptAct_Delay_DrivenDelay_15;
   /// <summary>
   /// Delays by the specified amount and triggers the relay on its completion.
   /// </summary>
   uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_18 = new uScriptAct_Delay( );
   /// <summary>
   /// Copied from StopCamera each time a relay feeds this delay node.
   /// </summary>
   System.Single logic_uScriptAct_Delay_Duration_18 = (float)0;/// System.Single
   System.Boolean logic_uScriptAct_Delay_SingleFrame_18 = (bool)false;/// System.Boolean
   System.Boolean logic_uScriptAct_Delay_Immediate_18 = true;
   System.Boolean logic_uScriptAct_Delay_AfterDelay_18 = true;
   System.Boolean logic_uScriptAct_Delay_Stopped_18 = true;
   /// <summary>
   /// While true, Update polls the StopCamera delay every frame through Relay_DrivenDelay_18.
   /// </summary>
   System.Boolean logic_uScriptAct_Delay_DrivenDelay_18;
   /// <summary>
   /// This node will interpolate from the specified start value to the specified end value within the specified amount of time and continies to interpolate for the specified number of times if required. This will interpolate by using 'positionSpeed' but keep in mind that it will still affect the gameobject's position if it is used or monitored by the physics system.
   /// </summary>
   uScriptAct_InterpolateFloatLinearSmooth logic_uScriptAct_InterpolateFloatLinearSmooth_uScriptAct_InterpolateFloatLinearSmooth_20 = new uScriptAct_InterpolateFloatLinearSmooth( );
   System.Single logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20 = (float)0;
   /// <summary>
   /// Never assigned after its initializer, so the speed ramp always ends at 0.
   /// </summary>
   System.Single logic_uScriptAct_InterpolateFloatLinearSmooth_endValue_20 = (float)0;
   System.Single logic_uScriptAct_InterpolateFloatLinearSmooth_time_20 = (float)0;
   uScript_Lerper.LoopType logic_uScriptAct_InterpolateFloatLinearSmooth_loopType_20 = uScript_Lerper.LoopType.None;
   System.Single logic_uScriptAct_InterpolateFloatLinearSmooth_loopDelay_20 = (float)0;
   System.Boolean logic_uScriptAct_InterpolateFloatLinearSmooth_smooth_20 = (bool)true;
   System.Int32 logic_uScriptAct_InterpolateFloatLinearSmooth_loopCount_20 = (int)-1;
   System.Single logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20;
   System.Boolean logic_uScriptAct_InterpolateFloatLinearSmooth_Started_20 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateFloatLinearSmooth_Stopped_20 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateFloatLinearSmooth_Interpolating_20 = (bool)true;
   System.Boolean logic_uScriptAct_InterpolateFloatLinearSmooth_Finished_20 = (bool)true;
   /// <summary>
   /// Set true when the speed ramp is begun, stopped or resumed. While it is true, Update calls
   /// Relay_Driven_20 each frame.
   /// </summary>
   System.Boolean logic_uScriptAct_InterpolateFloatLinearSmooth_Driven_20;
   /// <summary>
   /// Sets the value of the variable.
   /// </summary>
   uScriptAct_SetFloat logic_uScriptAct_SetFloat_uScriptAct_SetFloat_21 = new uScriptAct_SetFloat( );
   /// <summary>
   /// Value in and copy out of the SetFloat node. Relay_In_21 uses the pair to move the live speed
   /// into local_23.
   /// </summary>
   System.Single logic_uScriptAct_SetFloat_Value_21;
   System.Single logic_uScriptAct_SetFloat_Target_21;
   System.Boolean logic_uScriptAct_SetFloat_Out_21 = true;
   /// <summary>
   /// Master object whose uScript_Global events this graph listens to. It comes from
   /// uScript_MasterComponent.LatestMaster and is kept so that UnregisterEventListeners detaches
   /// from the same component it attached to.
   /// </summary>
   UnityEngine.GameObject event_UnityEngine_GameObject_Instance_25;
   /// <summary>
   /// Subtract one float from another float.
   /// </summary>
   uScriptAct_SubtractFloat logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_59 = new uScriptAct_SubtractFloat( );
   /// <summary>
   /// A and B are reloaded from changeFog1 and DistanceBoost.UsedBoostTime each time Relay_In_59
   /// runs.
   /// </summary>
   System.Single logic_uScriptAct_SubtractFloat_A_59 = (float)0;
   System.Single logic_uScriptAct_SubtractFloat_B_59 = (float)0;
   System.Single logic_uScriptAct_SubtractFloat_FloatResult_59;
   System.Int32 logic_uScriptAct_SubtractFloat_IntResult_59;
   System.Boolean logic_uScriptAct_SubtractFloat_Out_59 = true;
   /// <summary>
   /// This Node will do a threshold comparison using floats.  The node will do the chosen operation until the condition is true and continue onwards.  It is also an example of using 'UnityEvent' objects so that we may update properly in the editor.
   /// </summary>
   uScriptCon_CompareFloat logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_61 = new uScriptCon_CompareFloat( );
   System.Single logic_uScriptCon_CompareFloat_A_61 = (float)0;
   /// <summary>
   /// Never assigned, so changeFog1 is always compared against 0.
   /// </summary>
   System.Single logic_uScriptCon_CompareFloat_B_61 = (float)0;
   System.Boolean logic_uScriptCon_CompareFloat_GreaterThan_61 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_61 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_EqualTo_61 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_NotEqualTo_61 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_LessThanOrEqualTo_61 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_LessThan_61 = (bool)true;
   /// <summary>
   /// Sets the ambient fog color.
   /// </summary>
   uScriptAct_RenderSettingsSetFogColor logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_67 = new uScriptAct_RenderSettingsSetFogColor( );
   UnityEngine.Color logic_uScriptAct_RenderSettingsSetFogColor_fogColor_67 = UnityEngine.Color.black;
   System.Boolean logic_uScriptAct_RenderSettingsSetFogColor_Out_67 = true;
   /// <summary>
   /// Subtract one float from another float.
   /// </summary>
   uScriptAct_SubtractFloat logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_72 = new uScriptAct_SubtractFloat( );
   /// <summary>
   /// Reloaded from changeFog2 and UsedBoostTime by Relay_In_72.
   /// </summary>
   System.Single logic_uScriptAct_SubtractFloat_A_72 = (float)0;
   System.Single logic_uScriptAct_SubtractFloat_B_72 = (float)0;
   System.Single logic_uScriptAct_SubtractFloat_FloatResult_72;
   System.Int32 logic_uScriptAct_SubtractFloat_IntResult_72;
   System.Boolean logic_uScriptAct_SubtractFloat_Out_72 = true;
   /// <summary>
   /// Subtract one float from another float.
   /// </summary>
   uScriptAct_SubtractFloat logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_75 = new uScriptAct_SubtractFloat( );
   /// <summary>
   /// Reloaded from StopCamera and UsedBoostTime by Relay_In_75.
   /// </summary>
   System.Single logic_uScriptAct_SubtractFloat_A_75 = (float)0;
   System.Single logic_uScriptAct_SubtractFloat_B_75 = (float)0;
   System.Single logic_uScriptAct_SubtractFloat_FloatResult_75;
   System.Int32 logic_uScriptAct_SubtractFloat_IntResult_75;
   System.Boolean logic_uScriptAct_SubtractFloat_Out_75 = true;
   /// <summary>
   /// This Node will do a threshold comparison using floats.  The node will do the chosen operation until the condition is true and continue onwards.  It is also an example of using 'UnityEvent' objects so that we may update properly in the editor.
   /// </summary>
   uScriptCon_CompareFloat logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_85 = new uScriptCon_CompareFloat( );
   System.Single logic_uScriptCon_CompareFloat_A_85 = (float)0;
   /// <summary>
   /// Never assigned, so changeFog2 is always compared against 0.
   /// </summary>
   System.Single logic_uScriptCon_CompareFloat_B_85 = (float)0;
   System.Boolean logic_uScriptCon_CompareFloat_GreaterThan_85 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_85 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_EqualTo_85 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_NotEqualTo_85 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_LessThanOrEqualTo_85 = (bool)true;
   System.Boolean logic_uScriptCon_CompareFloat_LessThan_85 = (bool)true;
   /// <summary>
   /// Sets the ambient fog color.
   /// </summary>
   uScriptAct_RenderSettingsSetFogColor logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_89 = new uScriptAct_RenderSettingsSetFogColor( );
   UnityEngine.Color logic_uScriptAct_RenderSettingsSetFogColor_fogColor_89 = UnityEngine.Color.black;
   System.Boolean logic_uScriptAct_RenderSettingsSetFogColor_Out_89 = true;
   /// <summary>
   /// Speed value cached between the interpolation and the setter. Every ramp step stores its value
   /// here and then pushes it to SimpleMove through the Set_Refresh method.
   /// </summary>
   System.Single property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = (float) 0;
   System.Single property_UsedBoostTime_Detox_ScriptEditor_Parameter_UsedBoostTime_58 = (float) 0;




     //Sets the 'Speed' Parameter of the 'ScriptEditor' Detox to the value determined by the node.
     //Get the property's value in the node's Refresh function.
     private float property_Speed_Detox_ScriptEditor_Parameter_Speed_17_Get_Refresh() {
         // Looks up SimpleMove on StopTarget on every call, so a StopTarget changed at runtime is
         // used from then on. Returns 0 when StopTarget is null or has no SimpleMove.
         SimpleMove cs_property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = null;
         if (null != StopTarget)
             cs_property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = StopTarget.GetComponent<SimpleMove>();
         if (null != cs_property_Speed_Detox_ScriptEditor_Parameter_Speed_17)
             return cs_property_Speed_Detox_ScriptEditor_Parameter_Speed_17.Speed;
         return (float)0;
     }




     /// <summary>
     /// Writes the cached speed into StopTarget's SimpleMove, fetching the component again on each
     /// call. When StopTarget is null or has no SimpleMove it does nothing, and the ramp then runs
     /// without visible effect.
     /// </summary>
     private void property_Speed_Detox_ScriptEditor_Parameter_Speed_17_Set_Refresh() {
         SimpleMove raw_property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = null;
         if (null != StopTarget)
             raw_property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = StopTarget.GetComponent<SimpleMove>();
         if (null != raw_property_Speed_Detox_ScriptEditor_Parameter_Speed_17)
             raw_property_Speed_Detox_ScriptEditor_Parameter_Speed_17.Speed = property_Speed_Detox_ScriptEditor_Parameter_Speed_17;
     }


     //Sets the 'UsedBoostTime' Parameter of the 'ScriptEditor' Detox to the value determined by the node.
     private float property_UsedBoostTime_Detox_ScriptEditor_Parameter_UsedBoostTime_58_Get_Refresh() {
         // Read separately by each of the three subtractions, all inside the same uScriptStart
         // call, so all three see the value DistanceBoost holds at that moment.
         return DistanceBoost.UsedBoostTime;
     }
     private void property_UsedBoostTime_Detox_ScriptEditor_Parameter_UsedBoostTime_58_Set_Refresh() {
         DistanceBoost.UsedBoostTime = property_UsedBoostTime_Detox_ScriptEditor_Parameter_UsedBoostTime_58;
     }




   /// <summary>
   /// Called from Start. OnEnable has already registered by then, so SyncEventListeners finds the
   /// flag true and a master stored, and adds no second set of handlers.
   /// </summary>
   void SyncUnityHooks()
   {
         SyncEventListeners();
 
         if (StopTarget_previous != StopTarget || !m_RegisteredForEvents)
         {
            StopTarget_previous = StopTarget;
         }
   }


   /// <summary>
   /// Called from OnEnable before m_RegisteredForEvents is set. SyncEventListeners therefore
   /// subscribes the handlers, and OnEnable sets the flag immediately afterward.
   /// </summary>
   void RegisterForUnityHooks()
   {
         SyncEventListeners();
         if (StopTarget_previous != StopTarget || !m_RegisteredForEvents)
         {
            StopTarget_previous = StopTarget;
      }
   }
   /// <summary>
   /// Subscribes the start handlers when no master has been stored yet or registration is off.
   /// Update calls this every frame, so a master that appears later is still picked up. While
   /// LatestMaster stays null, nothing is subscribed and the sequence never starts.
   /// </summary>
   void SyncEventListeners(){
      if (null == event_UnityEngine_GameObject_Instance_25 || !m_RegisteredForEvents)
       {
          event_UnityEngine_GameObject_Instance_25 = uScript_MasterComponent.LatestMaster;
          if (null != event_UnityEngine_GameObject_Instance_25) {
             uScript_Global component = event_UnityEngine_GameObject_Instance_25.GetComponent<uScript_Global>();
             // Adds a uScript_Global to the master when it has none, so there is a component to
             // subscribe to.
             if (null == component)
                component = event_UnityEngine_GameObject_Instance_25.AddComponent<uScript_Global>();
             if (null != component) {
                // uScriptStart launches the whole sequence. uScriptLateStart is subscribed as
                // well, but its relay has no actions.
                component.uScriptStart += Instance_uScriptStart_25;
                component.uScriptLateStart += Instance_uScriptLateStart_25;
             }
          }


       }
   }




   /// <summary>
   /// Removes the handlers from the master stored in the event field; does nothing when that field
   /// is null. OnDisable calls it and then clears m_RegisteredForEvents, so the next OnEnable or
   /// Update subscribes again.
   /// </summary>
   void UnregisterEventListeners() {
      if (null != event_UnityEngine_GameObject_Instance_25) {
         uScript_Global component = event_UnityEngine_GameObject_Instance_25.GetComponent<uScript_Global>();
         if (null != component) {
             component.uScriptStart -= Instance_uScriptStart_25;
             component.uScriptLateStart -= Instance_uScriptLateStart_25;
         }
      }


   }


   /// <summary>
   /// Stores the owner and forwards it to all 18 node instances, one for each node field declared
   /// above.
   /// </summary>
   public override void SetParent(GameObject g) {
      parentGameObject = g;
      logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_0.SetParent(g);
      logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.SetParent(g);
      logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_5.SetParent(g);
      logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_8.SetParent(g);
      logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.SetParent(g);
      logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_11.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_13.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_15.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_18.SetParent(g);
      logic_uScriptAct_InterpolateFloatLinearSmooth_uScriptAct_InterpolateFloatLinearSmooth_20.SetParent(g);
      logic_uScriptAct_SetFloat_uScriptAct_SetFloat_21.SetParent(g);
   logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_59.SetParent(g);
   logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_61.SetParent(g);
   logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_67.SetParent(g);
   logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_72.SetParent(g);
   logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_75.SetParent(g);
   logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_85.SetParent(g);
   logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_89.SetParent(g);}
   public void Awake() {
   }


   /// <summary>
   /// Runs the sync and then marks registration done, so later calls from Update only act if the
   /// master has not yet been found.
   /// </summary>
   public void Start() {
      SyncUnityHooks();
      m_RegisteredForEvents = true;


   }


   /// <summary>
   /// Subscribes to the master's start events and marks registration done.
   /// </summary>
   public void OnEnable() {
      RegisterForUnityHooks();
      m_RegisteredForEvents = true;


   }


   /// <summary>
   /// Detaches only the start events. The Driven flags of running delays and blends are left
   /// unchanged.
   /// </summary>
   public void OnDisable() {
      UnregisterEventListeners();
      m_RegisteredForEvents = false;


   }


   /// <summary>
   /// First retries the master hookup, then advances each node still marked driven. A driven relay
   /// clears its own flag once its node reports it is no longer driven. Ticking then stops until a
   /// Begin, Stop, Resume or In call sets the flag again.
   /// </summary>
   public void Update() {
      SyncEventListeners();
      if(logic_uScriptAct_InterpolateColorLinearSmooth_Driven_1)
      {
         Relay_Driven_1();
      }
      if(logic_uScriptAct_InterpolateColorLinearSmooth_Driven_10)
      {
         Relay_Driven_10();
      }
   if(logic_uScriptAct_Delay_DrivenDelay_13)
   {
      Relay_DrivenDelay_13();
   }
   if(logic_uScriptAct_Delay_DrivenDelay_15)
   {
      Relay_DrivenDelay_15();
   }
   if(logic_uScriptAct_Delay_DrivenDelay_18)
   {
      Relay_DrivenDelay_18();
   }
      if(logic_uScriptAct_InterpolateFloatLinearSmooth_Driven_20)
      {
         Relay_Driven_20();
      }


   }


   public void OnDestroy() {


   }


   /// <summary>
   /// Event handler for uScriptStart. The sender and event args are not used; it only forwards to
   /// the graph's entry relay.
   /// </summary>
   void Instance_uScriptStart_25(object o, System.EventArgs e){
      Relay_uScriptStart_25();
   }
   void Instance_uScriptLateStart_25(object o, System.EventArgs e){
      Relay_uScriptLateStart_25();
   }
   /// <summary>
   /// Pushes the latest first-blend color into the scene fog.
   /// </summary>
   void Relay_In_0()
   {
      {
         logic_uScriptAct_RenderSettingsSetFogColor_fogColor_0 = local_4_UnityEngine_Color;
         {
         }
         logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_0.In(logic_uScriptAct_RenderSettingsSetFogColor_fogColor_0);
      }
   }


   /// <summary>
   /// Starts the first fog blend from the color Relay_In_5 has just read to ChangeFog1Color, over
   /// time seconds. The first value is applied at once through Relay_In_0.
   /// </summary>
   void Relay_Begin_1()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1 = ChangeFog1Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_1 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Begin(logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1, logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1, logic_uScriptAct_InterpolateColorLinearSmooth_time_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopType_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_1, logic_uScriptAct_InterpolateColorLinearSmooth_smooth_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_1, out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1);
         // This flag is what makes Update call Relay_Driven_1 on later frames; without it the
         // blend would stop after its first value.
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_1 = true;
         local_4_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1;
         {
         }
         bool test_0 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Interpolating;
         bool test_1 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Finished;
         // Both outputs lead to the same fog write, so every intermediate step and the final color
         // are applied. If both are set in one call, the same color is written twice.
         if ( test_0 == true )
         {
            Relay_In_0();
         }
         if ( test_1 == true )
         {
            Relay_In_0();
         }
      }
   }


   /// <summary>
   /// Same inputs as Begin but calls Stop. Driven_1 is still set true, so Update keeps calling
   /// Relay_Driven_1 until the node's Driven returns false, and any current value is written to the
   /// fog.
   /// </summary>
   void Relay_Stop_1()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1 = ChangeFog1Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_1 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Stop(logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1, logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1, logic_uScriptAct_InterpolateColorLinearSmooth_time_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopType_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_1, logic_uScriptAct_InterpolateColorLinearSmooth_smooth_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_1, out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1);
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_1 = true;
         local_4_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1;
         {
         }
         bool test_0 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Interpolating;
         bool test_1 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Finished;
         if ( test_0 == true )
         {
            Relay_In_0();
         }
         if ( test_1 == true )
         {
            Relay_In_0();
         }
      }
   }


   /// <summary>
   /// Same inputs as Begin but calls Resume. Driven_1 is set so that per-frame ticking continues.
   /// </summary>
   void Relay_Resume_1()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1 = ChangeFog1Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_1 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Resume(logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1, logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1, logic_uScriptAct_InterpolateColorLinearSmooth_time_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopType_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_1, logic_uScriptAct_InterpolateColorLinearSmooth_smooth_1, logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_1, out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1);
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_1 = true;
         local_4_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1;
         {
         }
         bool test_0 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Interpolating;
         bool test_1 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Finished;
         if ( test_0 == true )
         {
            Relay_In_0();
         }
         if ( test_1 == true )
         {
            Relay_In_0();
         }
      }
   }


   /// <summary>
   /// Per-frame step called from Update. The input fields are refreshed, but Driven takes only the
   /// out value, so the running blend keeps the start, end and time it began with. When Driven
   /// returns false, the flag clears and no color is written that frame.
   /// </summary>
   void Relay_Driven_1()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_1 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_1 = ChangeFog1Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_1 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_1 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Driven(out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1);
         if(logic_uScriptAct_InterpolateColorLinearSmooth_Driven_1)
         {
            local_4_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_1;
            {
            }
            if(logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Interpolating)
            {
               Relay_In_0();
            }
            if(logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_1.Finished)
            {
               Relay_In_0();
            }
         }
      }
   }


   /// <summary>
   /// Reached when the changeFog1 delay ends. It reads the current fog color into
   /// local_curen_fog_color and, when the getter reports Out, starts the first blend from that
   /// color.
   /// </summary>
   void Relay_In_5()
   {
      {
         logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_5.In(out logic_uScriptAct_RenderSettingsGetFogColor_FogColor_5);
         local_curen_fog_color_UnityEngine_Color = logic_uScriptAct_RenderSettingsGetFogColor_FogColor_5;
         bool test_0 = logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_5.Out;
         if ( test_0 == true )
         {
            Relay_Begin_1();
         }
      }
   }


   /// <summary>
   /// Reached when the changeFog2 delay ends. It reads the current fog color and starts the second
   /// blend from it.
   /// </summary>
   void Relay_In_8()
   {
      {
         logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_8.In(out logic_uScriptAct_RenderSettingsGetFogColor_FogColor_8);
         local_curen_fog_color_UnityEngine_Color = logic_uScriptAct_RenderSettingsGetFogColor_FogColor_8;
         bool test_0 = logic_uScriptAct_RenderSettingsGetFogColor_uScriptAct_RenderSettingsGetFogColor_8.Out;
         if ( test_0 == true )
         {
            Relay_Begin_10();
         }
      }
   }


   /// <summary>
   /// Starts the second fog blend from the color just read to ChangeFog2Color, over time seconds.
   /// The first value goes to the fog at once through Relay_In_11, and Driven_10 is set so Update
   /// keeps it going.
   /// </summary>
   void Relay_Begin_10()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10 = ChangeFog2Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_10 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Begin(logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10, logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10, logic_uScriptAct_InterpolateColorLinearSmooth_time_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopType_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_10, logic_uScriptAct_InterpolateColorLinearSmooth_smooth_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_10, out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10);
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_10 = true;
         local_12_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10;
         {
         }
         bool test_0 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Interpolating;
         bool test_1 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Finished;
         // As with the first blend, both outputs write the fog, so the last value written is the
         // end color.
         if ( test_0 == true )
         {
            Relay_In_11();
         }
         if ( test_1 == true )
         {
            Relay_In_11();
         }
      }
   }


   /// <summary>
   /// Stop counterpart of Relay_Begin_10 with the same inputs. It keeps Driven_10 true so later
   /// frames still report the node's state.
   /// </summary>
   void Relay_Stop_10()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10 = ChangeFog2Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_10 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Stop(logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10, logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10, logic_uScriptAct_InterpolateColorLinearSmooth_time_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopType_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_10, logic_uScriptAct_InterpolateColorLinearSmooth_smooth_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_10, out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10);
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_10 = true;
         local_12_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10;
         {
         }
         bool test_0 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Interpolating;
         bool test_1 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Finished;
         if ( test_0 == true )
         {
            Relay_In_11();
         }
         if ( test_1 == true )
         {
            Relay_In_11();
         }
      }
   }


   /// <summary>
   /// Resume counterpart of Relay_Begin_10 with the same inputs.
   /// </summary>
   void Relay_Resume_10()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10 = ChangeFog2Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_10 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Resume(logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10, logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10, logic_uScriptAct_InterpolateColorLinearSmooth_time_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopType_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopDelay_10, logic_uScriptAct_InterpolateColorLinearSmooth_smooth_10, logic_uScriptAct_InterpolateColorLinearSmooth_loopCount_10, out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10);
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_10 = true;
         local_12_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10;
         {
         }
         bool test_0 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Interpolating;
         bool test_1 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Finished;
         if ( test_0 == true )
         {
            Relay_In_11();
         }
         if ( test_1 == true )
         {
            Relay_In_11();
         }
      }
   }


   /// <summary>
   /// Per-frame step for the second blend. Driven returns the next color, which is stored in
   /// local_12 and written to the fog until the node stops reporting driven.
   /// </summary>
   void Relay_Driven_10()
   {
      {
         logic_uScriptAct_InterpolateColorLinearSmooth_startValue_10 = local_curen_fog_color_UnityEngine_Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_endValue_10 = ChangeFog2Color;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_time_10 = time;
         {
         }
         logic_uScriptAct_InterpolateColorLinearSmooth_Driven_10 = logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Driven(out logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10);
         if(logic_uScriptAct_InterpolateColorLinearSmooth_Driven_10)
         {
            local_12_UnityEngine_Color = logic_uScriptAct_InterpolateColorLinearSmooth_currentValue_10;
            {
            }
            if(logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Interpolating)
            {
               Relay_In_11();
            }
            if(logic_uScriptAct_InterpolateColorLinearSmooth_uScriptAct_InterpolateColorLinearSmooth_10.Finished)
            {
               Relay_In_11();
            }
         }
      }
   }


   /// <summary>
   /// Pushes the latest second-blend color into the scene fog.
   /// </summary>
   void Relay_In_11()
   {
      {
         logic_uScriptAct_RenderSettingsSetFogColor_fogColor_11 = local_12_UnityEngine_Color;
         {
         }
         logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_11.In(logic_uScriptAct_RenderSettingsSetFogColor_fogColor_11);
      }
   }


   /// <summary>
   /// Starts the changeFog1 delay. Immediate is tested right after In; when it is set, the
   /// changeFog2 delay starts in the same call, and that delay in turn starts the StopCamera delay.
   /// All three are then timed from the same moment, not one after another. Example: 70 and 170
   /// start the blends 70 s and 170 s after uScriptStart, not at 70 s and 240 s. AfterDelay leads
   /// to the first blend.
   /// </summary>
   void Relay_In_13()
   {
      {
         logic_uScriptAct_Delay_Duration_13 = changeFog1;
         {
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_13.In(logic_uScriptAct_Delay_Duration_13, logic_uScriptAct_Delay_SingleFrame_13);
         // Marking the delay driven lets Update poll it every frame; without this, AfterDelay
         // would never be seen.
         logic_uScriptAct_Delay_DrivenDelay_13 = true;
         {
         }
         bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_13.Immediate;
         bool test_1 = logic_uScriptAct_Delay_uScriptAct_Delay_13.AfterDelay;
         if ( test_0 == true )
         {
            Relay_In_15();
         }
         if ( test_1 == true )
         {
            Relay_In_5();
         }
      }
   }


   /// <summary>
   /// Stop counterpart of Relay_In_13. It follows the same two outputs, so an Immediate or
   /// AfterDelay reported here still starts the next stage.
   /// </summary>
   void Relay_Stop_13()
   {
      {
         logic_uScriptAct_Delay_Duration_13 = changeFog1;
         {
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_13.Stop(logic_uScriptAct_Delay_Duration_13, logic_uScriptAct_Delay_SingleFrame_13);
         logic_uScriptAct_Delay_DrivenDelay_13 = true;
         {
         }
         bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_13.Immediate;
         bool test_1 = logic_uScriptAct_Delay_uScriptAct_Delay_13.AfterDelay;
         if ( test_0 == true )
         {
            Relay_In_15();
         }
         if ( test_1 == true )
         {
            Relay_In_5();
         }
      }
   }


   /// <summary>
   /// Called each frame from Update. The Duration field is refreshed, but DrivenDelay takes no
   /// arguments, so the running delay keeps the length it started with. When the node reports
   /// AfterDelay, the first fog blend begins through Relay_In_5.
   /// </summary>
   void Relay_DrivenDelay_13()
   {
      {
         logic_uScriptAct_Delay_Duration_13 = changeFog1;
         {
         }
         logic_uScriptAct_Delay_DrivenDelay_13 = logic_uScriptAct_Delay_uScriptAct_Delay_13.DrivenDelay();
         if(logic_uScriptAct_Delay_DrivenDelay_13)
         {
            if(logic_uScriptAct_Delay_uScriptAct_Delay_13.Immediate)
            {
               Relay_In_15();
            }
            if(logic_uScriptAct_Delay_uScriptAct_Delay_13.AfterDelay)
            {
               Relay_In_5();
            }
         }
      }
   }


   /// <summary>
   /// Starts the changeFog2 delay. Its Immediate output starts the StopCamera delay in the same
   /// call, and its AfterDelay output starts the second blend through Relay_In_8.
   /// </summary>
   void Relay_In_15()
   {
      {
         logic_uScriptAct_Delay_Duration_15 = changeFog2;
         {
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_15.In(logic_uScriptAct_Delay_Duration_15, logic_uScriptAct_Delay_SingleFrame_15);
         logic_uScriptAct_Delay_DrivenDelay_15 = true;
         {
         }
         bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_15.Immediate;
         bool test_1 = logic_uScriptAct_Delay_uScriptAct_Delay_15.AfterDelay;
         if ( test_0 == true )
         {
            Relay_In_18();
         }
         if ( test_1 == true )
         {
            Relay_In_8();
         }
      }
   }


   /// <summary>
   /// Stop counterpart of Relay_In_15, with the same output routing.
   /// </summary>
   void Relay_Stop_15()
   {
      {
         logic_uScriptAct_Delay_Duration_15 = changeFog2;
         {
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_15.Stop(logic_uScriptAct_Delay_Duration_15, logic_uScriptAct_Delay_SingleFrame_15);
         logic_uScriptAct_Delay_DrivenDelay_15 = true;
         {
         }
         bool test_0 = logic_uScriptAct_Delay_uScriptAct_Delay_15.Immediate;
         bool test_1 = logic_uScriptAct_Delay_uScriptAct_Delay_15.AfterDelay;
         if ( test_0 == true )
         {
            Relay_In_18();
         }
         if ( test_1 == true )
         {
            Relay_In_8();
         }
      }
   }


   /// <summary>
   /// Per-frame poll of the changeFog2 delay. Once it reports AfterDelay, the second fog blend
   /// starts.
   /// </summary>
   void Relay_DrivenDelay_15()
   {
      {
         logic_uScriptAct_Delay_Duration_15 = changeFog2;
         {
         }
         logic_uScriptAct_Delay_DrivenDelay_15 = logic_uScriptAct_Delay_uScriptAct_Delay_15.DrivenDelay();
         if(logic_uScriptAct_Delay_DrivenDelay_15)
         {
            if(logic_uScriptAct_Delay_uScriptAct_Delay_15.Immediate)
            {
               Relay_In_18();
            }
            if(logic_uScriptAct_Delay_uScriptAct_Delay_15.AfterDelay)
            {
               Relay_In_8();
            }
         }
      }
   }


   /// <summary>
   /// Starts the StopCamera delay. Only AfterDelay is followed; this node's Immediate output leads
   /// nowhere, so nothing else starts when the delay begins.
   /// </summary>
   void Relay_In_18()
   {
      {
         logic_uScriptAct_Delay_Duration_18 = StopCamera;
         {
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_18.In(logic_uScriptAct_Delay_Duration_18, logic_uScriptAct_Delay_SingleFrame_18);
         logic_uScriptAct_Delay_DrivenDelay_18 = true;
         {
         }
         bool test_1 = logic_uScriptAct_Delay_uScriptAct_Delay_18.AfterDelay;
         if ( test_1 == true )
         {
            Relay_In_21();
         }
      }
   }


   /// <summary>
   /// Stop counterpart of Relay_In_18; like it, only AfterDelay is followed.
   /// </summary>
   void Relay_Stop_18()
   {
      {
         logic_uScriptAct_Delay_Duration_18 = StopCamera;
         {
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_18.Stop(logic_uScriptAct_Delay_Duration_18, logic_uScriptAct_Delay_SingleFrame_18);
         logic_uScriptAct_Delay_DrivenDelay_18 = true;
         {
         }
         bool test_1 = logic_uScriptAct_Delay_uScriptAct_Delay_18.AfterDelay;
         if ( test_1 == true )
         {
            Relay_In_21();
         }
      }
   }


   /// <summary>
   /// Per-frame poll of the StopCamera delay. When it reports AfterDelay, the live speed is
   /// captured and the ramp to zero starts.
   /// </summary>
   void Relay_DrivenDelay_18()
   {
      {
         logic_uScriptAct_Delay_Duration_18 = StopCamera;
         {
         }
         logic_uScriptAct_Delay_DrivenDelay_18 = logic_uScriptAct_Delay_uScriptAct_Delay_18.DrivenDelay();
         if(logic_uScriptAct_Delay_DrivenDelay_18)
         {
            if(logic_uScriptAct_Delay_uScriptAct_Delay_18.AfterDelay)
            {
               Relay_In_21();
            }
         }
      }
   }


   /// <summary>
   /// Starts the speed ramp from the speed captured in local_23 down to endValue_20 (0) over
   /// StopSpeed seconds, and writes the first value to SimpleMove.Speed immediately. Example: with
   /// 12 captured and StopSpeed 1, the speed falls from 12 to 0 over one second, with smoothing
   /// enabled.
   /// </summary>
   void Relay_Begin_20()
   {
      {
         logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20 = local_23_System_Single;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_time_20 = StopSpeed;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_uScriptAct_InterpolateFloatLinearSmooth_20.Begin(logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20, logic_uScriptAct_InterpolateFloatLinearSmooth_endValue_20, logic_uScriptAct_InterpolateFloatLinearSmooth_time_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopType_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopDelay_20, logic_uScriptAct_InterpolateFloatLinearSmooth_smooth_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopCount_20, out logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20);
         logic_uScriptAct_InterpolateFloatLinearSmooth_Driven_20 = true;
         // Each value is cached first and then pushed by the setter, which fetches the SimpleMove
         // again every time.
         property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20;
         property_Speed_Detox_ScriptEditor_Parameter_Speed_17_Set_Refresh();
      }
   }


   /// <summary>
   /// Stop counterpart of Relay_Begin_20. It still writes the node's current value to
   /// SimpleMove.Speed and keeps ticking enabled.
   /// </summary>
   void Relay_Stop_20()
   {
      {
         logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20 = local_23_System_Single;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_time_20 = StopSpeed;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_uScriptAct_InterpolateFloatLinearSmooth_20.Stop(logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20, logic_uScriptAct_InterpolateFloatLinearSmooth_endValue_20, logic_uScriptAct_InterpolateFloatLinearSmooth_time_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopType_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopDelay_20, logic_uScriptAct_InterpolateFloatLinearSmooth_smooth_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopCount_20, out logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20);
         logic_uScriptAct_InterpolateFloatLinearSmooth_Driven_20 = true;
         property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20;
         property_Speed_Detox_ScriptEditor_Parameter_Speed_17_Set_Refresh();
      }
   }


   /// <summary>
   /// Resume counterpart of Relay_Begin_20 with the same inputs.
   /// </summary>
   void Relay_Resume_20()
   {
      {
         logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20 = local_23_System_Single;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_time_20 = StopSpeed;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_uScriptAct_InterpolateFloatLinearSmooth_20.Resume(logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20, logic_uScriptAct_InterpolateFloatLinearSmooth_endValue_20, logic_uScriptAct_InterpolateFloatLinearSmooth_time_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopType_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopDelay_20, logic_uScriptAct_InterpolateFloatLinearSmooth_smooth_20, logic_uScriptAct_InterpolateFloatLinearSmooth_loopCount_20, out logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20);
         logic_uScriptAct_InterpolateFloatLinearSmooth_Driven_20 = true;
         property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20;
         property_Speed_Detox_ScriptEditor_Parameter_Speed_17_Set_Refresh();
      }
   }


   /// <summary>
   /// Per-frame step of the speed ramp. While the node reports driven, each new value is written to
   /// SimpleMove.Speed; once it stops, the flag clears and no more speed writes happen.
   /// </summary>
   void Relay_Driven_20()
   {
      {
         logic_uScriptAct_InterpolateFloatLinearSmooth_startValue_20 = local_23_System_Single;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_time_20 = StopSpeed;
         {
         }
         logic_uScriptAct_InterpolateFloatLinearSmooth_Driven_20 = logic_uScriptAct_InterpolateFloatLinearSmooth_uScriptAct_InterpolateFloatLinearSmooth_20.Driven(out logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20);
         if(logic_uScriptAct_InterpolateFloatLinearSmooth_Driven_20)
         {
            property_Speed_Detox_ScriptEditor_Parameter_Speed_17 = logic_uScriptAct_InterpolateFloatLinearSmooth_currentValue_20;
            property_Speed_Detox_ScriptEditor_Parameter_Speed_17_Set_Refresh();
         }
      }
   }


   /// <summary>
   /// Copies the live Speed through the SetFloat node into local_23 just before the ramp begins, so
   /// the ramp starts from the current speed. If StopTarget has no SimpleMove, 0 is captured and
   /// the ramp runs from 0 to 0.
   /// </summary>
   void Relay_In_21()
   {
      {
         logic_uScriptAct_SetFloat_Value_21 = property_Speed_Detox_ScriptEditor_Parameter_Speed_17_Get_Refresh();
         logic_uScriptAct_SetFloat_uScriptAct_SetFloat_21.In(logic_uScriptAct_SetFloat_Value_21 , out logic_uScriptAct_SetFloat_Target_21);
         local_23_System_Single = logic_uScriptAct_SetFloat_Target_21;
         bool test_0 = logic_uScriptAct_SetFloat_uScriptAct_SetFloat_21.Out;
         if ( test_0 == true )
         {
            Relay_Begin_20();
         }
      }
   }


   /// <summary>
   /// Entry point of the sequence. The three subtractions run first, and only then do the
   /// comparisons decide which delays or direct color sets happen.
   /// </summary>
   void Relay_uScriptStart_25()
   {
      {
      Relay_In_59();
      }
   }


   void Relay_uScriptLateStart_25()
   {
   }


   /// <summary>
   /// Subtracts UsedBoostTime from changeFog1 and stores the result back into changeFog1 itself,
   /// replacing the Inspector value; a later uScriptStart would subtract again from the reduced
   /// value. The chain continues through Relay_In_72 and Relay_In_75, so all three times are
   /// adjusted before anything is compared or delayed.
   /// </summary>
   void Relay_In_59()
   {
      {
         logic_uScriptAct_SubtractFloat_A_59 = changeFog1;
         {
         }
         logic_uScriptAct_SubtractFloat_B_59 = property_UsedBoostTime_Detox_ScriptEditor_Parameter_UsedBoostTime_58_Get_Refresh();
         {
         }
         logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_59.In(logic_uScriptAct_SubtractFloat_A_59, logic_uScriptAct_SubtractFloat_B_59, out logic_uScriptAct_SubtractFloat_FloatResult_59, out logic_uScriptAct_SubtractFloat_IntResult_59 );
         changeFog1 = logic_uScriptAct_SubtractFloat_FloatResult_59;
         bool test_0 = logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_59.Out;
         if ( test_0 == true )
         {
            Relay_In_72();
         }
      }
   }

   /// <summary>
   /// Compares changeFog1 with 0. At 0 or above, the delay chain starts at Relay_In_13; a result of
   /// exactly 0 still goes through a zero-length delay. Below 0, the first color is applied at once
   /// and Relay_In_85 tests changeFog2 the same way. Example: changeFog1 100 and UsedBoostTime 150
   /// give -50, so the fog snaps to ChangeFog1Color at start.
   /// </summary>
   void Relay_In_61()
   {
      {
         logic_uScriptCon_CompareFloat_A_61 = changeFog1;
         {
         }
         logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_61.In(logic_uScriptCon_CompareFloat_A_61 , logic_uScriptCon_CompareFloat_B_61);
         bool test_0 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_61.GreaterThanOrEqualTo;
         bool test_1 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_61.LessThan;
         if ( test_0 == true )
         {
            Relay_In_13();
         }
         if ( test_1 == true )
         {
            Relay_In_67();
         }
      }
   }


   /// <summary>
   /// Sets the fog straight to ChangeFog1Color with no blend, then continues to the changeFog2 test
   /// in Relay_In_85.
   /// </summary>
   void Relay_In_67()
   {
      {
         logic_uScriptAct_RenderSettingsSetFogColor_fogColor_67 = ChangeFog1Color;
         {
         }
         logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_67.In(logic_uScriptAct_RenderSettingsSetFogColor_fogColor_67);
         bool test_0 = logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_67.Out;
         if ( test_0 == true )
         {
            Relay_In_85();
         }
      }
   }


   /// <summary>
   /// Shortens changeFog2 by UsedBoostTime and stores the result back into the field, e.g. 200 - 30
   /// = 170, then goes on to adjust StopCamera.
   /// </summary>
   void Relay_In_72()
   {
      {
         logic_uScriptAct_SubtractFloat_A_72 = changeFog2;
         {
         }
         logic_uScriptAct_SubtractFloat_B_72 = property_UsedBoostTime_Detox_ScriptEditor_Parameter_UsedBoostTime_58_Get_Refresh();
         {
         }
         logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_72.In(logic_uScriptAct_SubtractFloat_A_72, logic_uScriptAct_SubtractFloat_B_72, out logic_uScriptAct_SubtractFloat_FloatResult_72, out logic_uScriptAct_SubtractFloat_IntResult_72 );
         changeFog2 = logic_uScriptAct_SubtractFloat_FloatResult_72;
         bool test_0 = logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_72.Out;
         if ( test_0 == true )
         {
            Relay_In_75();
         }
      }
   }


   /// <summary>
   /// Shortens StopCamera by UsedBoostTime in place, e.g. 280 - 30 = 250, then hands over to the
   /// first comparison.
   /// </summary>
   void Relay_In_75()
   {
      {
         logic_uScriptAct_SubtractFloat_A_75 = StopCamera;
         {
         }
         logic_uScriptAct_SubtractFloat_B_75 = property_UsedBoostTime_Detox_ScriptEditor_Parameter_UsedBoostTime_58_Get_Refresh();
         {
         }
         logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_75.In(logic_uScriptAct_SubtractFloat_A_75, logic_uScriptAct_SubtractFloat_B_75, out logic_uScriptAct_SubtractFloat_FloatResult_75, out logic_uScriptAct_SubtractFloat_IntResult_75 );
         StopCamera = logic_uScriptAct_SubtractFloat_FloatResult_75;
         bool test_0 = logic_uScriptAct_SubtractFloat_uScriptAct_SubtractFloat_75.Out;
         if ( test_0 == true )
         {
            Relay_In_61();
         }
      }
   }


   /// <summary>
   /// Only reached when changeFog1 was negative. At 0 or above, the changeFog2 delay starts through
   /// Relay_In_15, whose Immediate output also starts the StopCamera delay. Below 0, the second
   /// color is applied at once and Relay_In_89 starts the StopCamera delay. Example: UsedBoostTime
   /// 150 leaves changeFog2 at 50, so the second blend starts 50 s after start.
   /// </summary>
   void Relay_In_85()
   {
      {
         logic_uScriptCon_CompareFloat_A_85 = changeFog2;
         {
         }
         logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_85.In(logic_uScriptCon_CompareFloat_A_85 , logic_uScriptCon_CompareFloat_B_85);
         bool test_0 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_85.GreaterThanOrEqualTo;
         bool test_1 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_85.LessThan;
         if ( test_0 == true )
         {
            Relay_In_15();
         }
         if ( test_1 == true )
         {
            Relay_In_89();
         }
      }
   }


   /// <summary>
   /// Applies ChangeFog2Color directly, with no blend, and then starts the StopCamera delay, so the
   /// speed ramp is still scheduled on this branch too.
   /// </summary>
   void Relay_In_89()
   {
      {
         logic_uScriptAct_RenderSettingsSetFogColor_fogColor_89 = ChangeFog2Color;
         {
         }
         logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_89.In(logic_uScriptAct_RenderSettingsSetFogColor_fogColor_89);
         bool test_0 = logic_uScriptAct_RenderSettingsSetFogColor_uScriptAct_RenderSettingsSetFogColor_89.Out;
         if ( test_0 == true )
         {
            Relay_In_18();
         }
      }
   }
}
