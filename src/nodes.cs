/*
 * Provides small graph action nodes that copy, build, split, search, sort, reverse and modify
 * Unity values and arrays. Each node exposes a public In entry method that reads its inputs and
 * writes its results through out or ref parameters. The list modifier node instead has three named
 * entry methods. Every node also has an Out property that always returns true, so flow continues
 * after each call. No node keeps fields or state between calls. The reverse and sort nodes work on
 * the array they receive rather than a copy, while the search and modify nodes build a temporary
 * List and either only read it or write a new array back through ref.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.ComponentModel;

/// <summary>
/// Copies one LayerMask into another; LayerMask is a struct, so Target receives an independent copy
/// of the value rather than a shared reference.
/// </summary>
[NodeHelp("")]
[FriendlyNameAttribute("Set LayerMask", "Sets the value of a LayerMask variable using the value of another LayerMask variable.")]
[NodePath("Actions/Variables/LayerMask")]
[NodeToolTip("Sets the value of a LayerMask variable using the value of another LayerMask variable.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
public class veldaNo_SetLayerMask : uScriptLogic
{
	/// <summary>
	/// Always true, so the outgoing flow fires unconditionally once In returns; no input can stop
	/// it.
	/// </summary>
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Value", "The variable you wish to use to set the target's value.")] LayerMask Value, [FriendlyNameAttribute("Target", "The Target variable you wish to set.")] out LayerMask Target)
	{
		Target = Value;
	}
}

/// <summary>
/// Splits a LightmapData into its far and near textures.
/// </summary>
[NodeHelp("")]
[FriendlyNameAttribute("Get Components (LightmapData)", "Gets the components of a LightmapData variable as Texture2D values.")]
[NodePath("Actions/Variables/LightmapData")]
[NodeToolTip("Gets the components of a LightmapData variable as Texture2D values.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
public class veldaNo_GetComponentsLightmapData : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("LightmapData", "The input LightmapData to get components of.")] LightmapData InputLightmapData, [FriendlyNameAttribute("LightmapFar", "The LightmapFar value of the Input LightmapData.")] out Texture2D LightmapFar, [FriendlyNameAttribute("LightmapNear", "The LightmapNear value of the Input LightmapData.")] out Texture2D LightmapNear)
	{
		// InputLightmapData must be non-null; reading through a null reference throws
		// NullReferenceException here, before either texture is read.
		LightmapFar = InputLightmapData.lightmapFar;
		LightmapNear = InputLightmapData.lightmapNear;
	}
}

/// <summary>
/// Builds a fresh LightmapData on each call, so two calls with the same textures yield two distinct
/// objects that share the same texture references.
/// </summary>
[NodePath("Actions/Variables/LightmapData")]
[FriendlyNameAttribute("Set Components (LightmapData)", "Sets a LightmapData to the defined LightmapFar and LightmapNear Texture2D component values.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[NodeHelp("")]
[NodeToolTip("Sets a LightmapData to the defined LightmapFar and LightmapNear Texture2D component values.")]
public class veldaNo_SetComponentsLightmapData : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("LightmapFar", "LightmapFar value to use for the Output LightmapData.")] Texture2D LightmapFar, [FriendlyNameAttribute("LightmapNear", "LightmapNear value to use for the Output LightmapData.")] Texture2D LightmapNear, [FriendlyNameAttribute("LightmapData", "LightmapData variable built from the specified LightmapFar and LightmapNear.")] out LightmapData OutputLightmapData)
	{
		// A new object is created rather than an existing one being edited, so LightmapData
		// objects held elsewhere are left untouched.
		OutputLightmapData = new LightmapData();
		OutputLightmapData.lightmapFar = LightmapFar;
		OutputLightmapData.lightmapNear = LightmapNear;
	}
}

/// <summary>
/// Assigns the reference only, so Target and Value then point at the same LightmapData and later
/// edits to its textures are seen through both.
/// </summary>
[FriendlyNameAttribute("Set LightmapData", "Sets a LightmapData to the defined value.")]
[NodeHelp("")]
[NodePath("Actions/Variables/LightmapData")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeToolTip("Sets a LightmapData to the defined value.")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
public class veldaNo_SetLightmapData : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Value", "The variable you wish to use to set the target's value.")] LightmapData Value, [FriendlyNameAttribute("Target", "The Target variable you wish to set.")] out LightmapData Target)
	{
		Target = Value;
	}
}

/// <summary>
/// Passes the Collider array reference straight through with no copy, so a later in-place change to
/// the elements through either variable is seen by both.
/// </summary>
[NodeToolTip("Sets a Collider List to the defined value.")]
[NodePath("Actions/Variables/Lists/Collider")]
[FriendlyNameAttribute("Set List (Collider)", "Sets a Collider List to the defined value.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeHelp("")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
public class veldaNo_SetListCollider : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Value", "The variable you wish to use to set the target's value.")] Collider[] Value, [FriendlyNameAttribute("Target", "The Target variable you wish to set.")] out Collider[] Target)
	{
		Target = Value;
	}
}

/// <summary>
/// The same pass-through as the Collider node, for Component arrays; a null Value yields a null
/// Target.
/// </summary>
[FriendlyNameAttribute("Set List (Component)", "Sets a Component List to the defined value.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeHelp("")]
[NodeToolTip("Sets a Component List to the defined value.")]
[NodePath("Actions/Variables/Lists/Component")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
public class veldaNo_SetListComponent : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Value", "The variable you wish to use to set the target's value.")] Component[] Value, [FriendlyNameAttribute("Target", "The Target variable you wish to set.")] out Component[] Target)
	{
		Target = Value;
	}
}

/// <summary>
/// Reverses a float array in place.
/// </summary>
[NodePath("Actions/Variables/Lists/Float")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeToolTip("Reverses the order of a Float list.")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[FriendlyNameAttribute("Reverse List (Float)", "Reverses the order of a Float list.")]
[NodeHelp("")]
public class veldaNo_ReverseListFloat : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("List", "The List to be reversed.")] float[] list, [FriendlyNameAttribute("Reversed", "The Reversed list.")] out float[] reversed)
	{
		// reversed refers to the same array as list, not a copy, so the caller's input array is
		// reversed as well.
		reversed = list;
		// Example: [1.5, 2, 3] becomes [3, 2, 1.5] in both variables. A null list makes
		// Array.Reverse throw ArgumentNullException.
		Array.Reverse(reversed);
	}
}

/// <summary>
/// Sorts a float array in place, in the direction chosen by ascending.
/// </summary>
[FriendlyNameAttribute("Sort List (Float)", "Sorts Float lists into ascending or descending order.")]
[NodePath("Actions/Variables/Lists/Float")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[NodeToolTip("Sorts Float lists into ascending or descending order.")]
[NodeHelp("")]
public class veldaNo_SortListFloat : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// ascending defaults to true through DefaultValue, so an unset socket sorts from low to high.
	/// </summary>
	public void In([FriendlyNameAttribute("List", "The List to be sorted.")] float[] list, [DefaultValue(true), FriendlyNameAttribute("Ascending", "True = the sorted order will be ascending. False = the sorted order will be descending."), SocketState(false, false)] bool ascending, [FriendlyNameAttribute("Sorted", "The Sorted list.")] out float[] sorted)
	{
		// sorted aliases list, so the caller's array is also reordered.
		sorted = list;
		Array.Sort(sorted);
		// Descending order comes from sorting ascending and then reversing: [3, 1, 2] sorts to [1,
		// 2, 3] and then reverses to [3, 2, 1]. Array.Sort places NaN before every number, so
		// after the reverse any NaN values end up last.
		if (!ascending)
		{
			Array.Reverse(sorted);
		}
	}
}

/// <summary>
/// Searches a GameObject array without changing it.
/// </summary>
[FriendlyNameAttribute("Index Of List (GameObject)", "Finds the first index of Target in the GameObject List.")]
[NodeToolTip("Finds the first index of Target in the GameObject List.")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[NodeHelp("")]
[NodePath("Actions/Variables/Lists/GameObject")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
public class veldaNo_IndexOfListGameObject : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Target", "The target GameObject to fined its index of in the GameObject List.")] GameObject Target, [FriendlyNameAttribute("GameObject List", "The GameObject List to check.")] ref GameObject[] List, [FriendlyNameAttribute("Index", "The index or position of the Target in the GameObject List.")] out int Index)
	{
		// The array is copied into a List only to use IndexOf. List is passed by ref but never
		// reassigned, so the caller's array stays the same. A null List makes the List constructor
		// throw ArgumentNullException.
		List<GameObject> UnityLib_List = new List<GameObject>(List);
		// Returns the first match or -1 when Target is absent; for [A, B, A] with Target A the
		// result is 0.
		Index = UnityLib_List.IndexOf(Target);
	}
}

[NodeHelp("")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[NodePath("Actions/Variables/Lists/Int")]
[NodeToolTip("Reverses the order of a Int list.")]
[FriendlyNameAttribute("Reverse List (Int)", "Reverses the order of a Int list.")]
public class veldaNo_ReverseListInt : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// Like the float reverse node, this reverses the caller's int array itself: [1, 2, 3] becomes
	/// [3, 2, 1] in both variables.
	/// </summary>
	public void In([FriendlyNameAttribute("List", "The List to be reversed.")] int[] list, [FriendlyNameAttribute("Reversed", "The Reversed list.")] out int[] reversed)
	{
		reversed = list;
		Array.Reverse(reversed);
	}
}

[NodeHelp("")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[FriendlyNameAttribute("Sort List (Int)", "Sorts Int lists into ascending or descending order.")]
[NodePath("Actions/Variables/Lists/Int")]
[NodeToolTip("Sorts Int lists into ascending or descending order.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
public class veldaNo_SortListInt : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("List", "The List to be sorted.")] int[] list, [DefaultValue(true), FriendlyNameAttribute("Ascending", "True = the sorted order will be ascending. False = the sorted order will be descending."), SocketState(false, false)] bool ascending, [FriendlyNameAttribute("Sorted", "The Sorted list.")] out int[] sorted)
	{
		// sorted aliases list, so both branches reorder the caller's array in place.
		sorted = list;
		if (ascending)
		{
			Array.Sort(sorted);
		}
		else
		{
			// Swapping the operands gives descending order in one pass, so [3, 1, 2] sorts
			// directly to [3, 2, 1]. CompareTo returns only a sign, so extreme values such as
			// int.MinValue cannot overflow as a subtraction could.
			Array.Sort(sorted, delegate(int a, int b)
			{
				return b.CompareTo(a);
			});
		}
	}
}

/// <summary>
/// Each of the three entry points writes a new array back through the ref List and sets ListCount
/// to its length, so the caller's variable is replaced rather than the old array being edited.
/// </summary>
[NodeHelp("")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeToolTip("Adds/removes LightmapData from a LightmapData List. Can also empty the LightmapData List.")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[NodePath("Actions/Variables/Lists/LightmapData")]
[FriendlyNameAttribute("Modify List (LightmapData)", "Modify a list by adding/removing the specified variable(s), or by emptying it entirely.")]
public class veldaNo_ModifyListLightmapData : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	[FriendlyNameAttribute("Add To List")]
	public void AddToList(LightmapData[] Target, ref LightmapData[] List, out int ListCount)
	{
		// A null List makes this constructor throw ArgumentNullException, and a null Target throws
		// in the loop, so List is not replaced in either case.
		List<LightmapData> LightmapDataList = new List<LightmapData>(List);
		
		// Appends every Target item in order, duplicates included: List [A] with Target [B, A]
		// becomes [A, B, A] and ListCount is 3.
		foreach (LightmapData Item in Target)
		{
			LightmapDataList.Add(Item);
		}
		
		List = LightmapDataList.ToArray();
		ListCount = List.Length;
	}
	
	[FriendlyNameAttribute("Remove From List")]
	public void RemoveFromList(LightmapData[] Target, ref LightmapData[] List, out int ListCount)
	{
		List<LightmapData> LightmapDataList = new List<LightmapData>(List);
		
		// Each Target item removes only its first occurrence, and items not in the list are
		// skipped. For example, List [A, B, A] with Target [A] becomes [B, A], while Target [A, A]
		// removes both to leave [B].
		foreach (LightmapData Item in Target)
		{
			if (LightmapDataList.Contains(Item))
			{
				LightmapDataList.Remove(Item);
			}
		}
		
		List = LightmapDataList.ToArray();
		ListCount = List.Length;
	}
	
	[FriendlyNameAttribute("Empty List")]
	public void EmptyList([FriendlyNameAttribute("Target", "The Target variable(s) to add or remove from the list.")] LightmapData[] Target, [FriendlyNameAttribute("List", "The list to modify.")] ref LightmapData[] List, [FriendlyNameAttribute("List Size", "The remaining number of items in the list after the modification has taken place.")] out int ListCount)
	{
		// Target is ignored here. A new zero-length array replaces List, so the old array keeps
		// its contents for anything else that still holds it.
		List = new LightmapData[0];
		ListCount = 0;
	}
}

[NodeToolTip("Sets a LightmapData List to the defined value.")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[NodeHelp("")]
[FriendlyNameAttribute("Set List (LightmapData)", "Sets a LightmapData List to the defined value.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodePath("Actions/Variables/Lists/LightmapData")]
public class veldaNo_SetListLightmapData : uScriptLogic
{
	/// <summary>
	/// Always true, like every other Out property in this file.
	/// </summary>
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Value", "The variable you wish to use to set the target's value.")] LightmapData[] Value, [FriendlyNameAttribute("Target", "The Target variable you wish to set.")] out LightmapData[] Target)
	{
		// Shares the array reference, so Target and Value refer to the same LightmapData array.
		Target = Value;
	}
}

[NodePath("Actions/Variables/Lists/Material")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[FriendlyNameAttribute("Set List (Material)", "Sets a Material List to the defined value.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[NodeHelp("")]
[NodeToolTip("Sets a Material List to the defined value.")]
public class veldaNo_SetListMaterial : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Value", "The variable you wish to use to set the target's value.")] Material[] Value, [FriendlyNameAttribute("Target", "The Target variable you wish to set.")] out Material[] Target)
	{
		// Shares the Material array reference with no copy; a null Value yields a null Target.
		Target = Value;
	}
}

[NodeHelp("")]
[NodeToolTip("Finds the first index of Target in the String List.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
[FriendlyNameAttribute("Index Of List (String)", "Finds the first index of Target in the String List.")]
[NodePath("Actions/Variables/Lists/String")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
public class veldaNo_IndexOfListString : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("Target", "The target string to fined its index of in the String List.")] string Target, [FriendlyNameAttribute("String List", "The String List to check.")] ref string[] List, [FriendlyNameAttribute("Index", "The index or position of the Target in the String List.")] out int Index)
	{
		// The copy exists only for IndexOf, and the caller's array is not changed. A null List
		// throws ArgumentNullException here.
		List<string> UnityLib_List = new List<string>(List);
		// Strings are compared with ordinal, case-sensitive equality, so a lowercase target does
		// not match its uppercase form. A null Target matches the first null entry, and no match
		// gives -1.
		Index = UnityLib_List.IndexOf(Target);
	}
}

[NodePath("Actions/Variables/Lists/String")]
[NodeHelp("")]
[NodeCopyright("Copyright 2012 by veldaNo LLC")]
[FriendlyNameAttribute("Reverse List (String)", "Reverses the order of a String list.")]
[NodeToolTip("Reverses the order of a String list.")]
[NodeAuthor("veldaNo LLC", "http://www.veldano.example")]
public class veldaNo_ReverseListString : uScriptLogic
{
	public bool Out
	{
		get
		{
			return true;
		}
	}
	
	public void In([FriendlyNameAttribute("List", "The List to be reversed.")] string[] list, [FriendlyNameAttribute("Reversed", "The Reversed list.")] out string[] reversed)
	{
		// reversed aliases list, so ["a", "b", "c"] becomes ["c", "b", "a"] in the caller's array
		// too; a null list throws ArgumentNullException.
		reversed = list;
		Array.Reverse(reversed);
	}
}
