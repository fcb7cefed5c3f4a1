/*
 * Spawns groups of NPCs and tracks them until all are dead. StartWing instantiates the wings one
 * by one, and Refresh swaps each slot's NPC for a fresh prefab from Resources and hooks its OnDie.
 * AddNPC records the NPCs, so NPCDie can destroy this manager once the list empties after spawning
 * ends. Each wing's hoMove gets a front path whose last message names NextPath or StartNPC, with
 * this Respawn as the object. Once StartTimer is set, Update walks MoveSpeedLine and changes the
 * tween speed of every hoMove in _MTarget.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One step of the speed schedule: after time seconds, a random extra speed between MinSpeed and
/// MaxSpeed is applied.
/// </summary>
[Serializable]
public class MoveSpeed
{
	public float time;
	public float MinSpeed;
	public float MaxSpeed;
}

[AddComponentMenu("Game/Respawn")]
public class Respawn : MonoBehaviour
{
	public bool AimToPlayer;
	public bool UseAsRandom;
	public List<GameObject> WingList;
	public List<PathManager> PathToFront;
	public List<PathManager> AttackPath;
	public bool DismisseWing;
	public float SpeedToFront;
	public float SpeedToAtack;
    public bool OrientToPath;
    public float Delay;
    /// <summary>
    /// Number of wings spawned; the loop compares it as a float, so 2.5 spawns three.
    /// </summary>
    public float WingInBurst=1;

    public List<MoveSpeed> MoveSpeedLine;
	int TekMSL = 0;
	public bool LoopSpeed;

	public float SurvivalTime=-1;

	/// <summary>
	/// When set, this Update skips the schedule and each Wing runs it for itself.
	/// </summary>
	public bool AplayForUnits;

	
	List<GameObject> _npcList;

	[HideInInspector]
	public List<hoMove> _MTarget;
	[HideInInspector]
	public bool StartTimer;
	public bool DebugTime = false;

	[HideInInspector]
	public int Rank;


	float _time;

	// Use this for initialization
	void Start()
	{
		_npcList = new List<GameObject>();
        StartCoroutine(StartWing());
    }

	// Update is called once per frame
	void Update()
	{
		if (!StartTimer || AplayForUnits)
			return;
		
		_time += Time.deltaTime;
		if (MoveSpeedLine.Count > TekMSL)
		{
			if (MoveSpeedLine[TekMSL].time <= _time)
			{
				foreach (hoMove _m in _MTarget)
				{
					if (_m)
					{
						// Adds the random extra speed as a fraction of the mover's base speed:
						// speed 10 with an extra 5 gives a timeScale of 1.5.
						_m.tween.timeScale = 1 + UnityEngine.Random.Range(MoveSpeedLine[TekMSL].MinSpeed, MoveSpeedLine[TekMSL].MaxSpeed) / _m.speed;
					}
				}
				_time = 0;
				TekMSL++;
				// Without LoopSpeed the index stays at Count, and the check above stops further
				// changes.
				if (TekMSL == MoveSpeedLine.Count && LoopSpeed)
					TekMSL = 0;
			}
		}
	}

	void OnGUI()
	{
		if(DebugTime)
		foreach (hoMove _m in _MTarget)
		{
			if (_m)
			{
				Rect R = new Rect(Camera.main.WorldToScreenPoint(_m.gameObject.transform.position), new Vector2(30, 18));
				// WorldToScreenPoint counts y from the bottom of the screen and GUI counts it from
				// the top, so y is flipped.
				R.y = Screen.height - R.y;
				GUI.Label(R, _time.ToString());
			}
		}
    }

    void AddNPC(GameObject wing)
    {
         for (int i = 0; i < wing.transform.childCount; i++)
        {
            // Each wing child is a slot whose first child is the NPC; slots named static hold none
            // and are skipped.
            GameObject _newGO = wing.transform.GetChild(i).transform.GetChild(0).gameObject;
            if (wing.transform.GetChild(i).gameObject.name == "static")
                continue;

            _npcList.Add(_newGO); // add in list
        }
    }

    // spawn all wins with delay, if need
    System.Collections.IEnumerator StartWing()
    {
        

        for (int i = 0; i < WingInBurst; i++)
		{
			GameObject wing;

			wing = GetRNDWing(i);
			AddNPC(wing);

            if (Delay != 0)
                yield return new UnityEngine.WaitForSeconds(Delay);

        }

		// _done is set only after the last wing, so NPCs dying during a delayed burst cannot
		// remove the manager before all wings exist.
		yield return null;

		_done = true;

        if (_npcList.Count == 0)
            Destroy(this.gameObject); // remove empty resp manager
    }
    bool _done = false;
	GameObject GetRNDWing(int indx)
	{
		int _indx = indx;
		if (UseAsRandom)
			_indx = UnityEngine.Random.Range(0, WingList.Count);
		// Clamps the index to the last wing, so a burst longer than the list reuses it.
		_indx = Mathf.Min(_indx, WingList.Count-1);
		GameObject _go = (GameObject)Instantiate(WingList[_indx], Vector3.forward * 100, Quaternion.identity);
		hoMove _move = _go.GetComponent<hoMove>();
		Wing _wing = _go.GetComponent<Wing>();
		// Gets the burst index, not the clamped prefab index; Wing.NextPath uses it to pick an
		// attack path.
		_wing.indx = indx;

		Refresh(_go, _wing.NotRefresh);

		if (SpeedToAtack > 0)
			_wing.SpeedToAtack = SpeedToAtack;
		if (SpeedToFront > 0)
			_wing.SpeedToFront = SpeedToFront;
        _wing.OrientToPath = OrientToPath;
		PathManager _pathF = RandomPath(PathToFront, indx);
		if (AimToPlayer)
			_move.sizeToAdd = new Vector3(ShipContol.Instance.transform.position.x - _pathF.waypoints[_pathF.waypoints.Length - 1].position.x, 0, 0);
		_move.speed = _wing.SpeedToFront;
		_move.SetPath(_pathF);
		_move.initMassage();
		if (DismisseWing)
		{
			// Written after initMassage fills _messages; the first entry of the last message names
			// StartNPC or NextPath, which Wing defines with a Respawn parameter.
			_move._messages[_move._messages.Count - 1].message[0] = "StartNPC";
			_move._messages[_move._messages.Count - 1].type[0] = MessageOptions.ValueType.Object;
			_move._messages[_move._messages.Count - 1].obj[0] = this;
		}
		else
		{

			_move._messages[_move._messages.Count - 1].message[0] = "NextPath";
			_move._messages[_move._messages.Count - 1].type[0] = MessageOptions.ValueType.Object;
			_move._messages[_move._messages.Count - 1].obj[0] = this;
		}

		return _go;
	}

	PathManager RandomPath(List<PathManager> pl, int indx)
	{
		int i = indx;
		if (UseAsRandom)
		{
            UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup * 100000);
            i = UnityEngine.Random.Range(0, pl.Count);
		}

		i = Mathf.Min(i, pl.Count-1);
		return pl[i];
	}

	void Refresh(GameObject go,bool NotReFresh)
	{

		for (int i = 0; i < go.transform.childCount; i++)
		{
			GameObject _child = go.transform.GetChild(i).transform.GetChild(0).gameObject;
			if (go.transform.GetChild(i).gameObject.name == "static")
				continue;

			if (!NotReFresh)
			{


				string _name = _child.name;
				GameObject _ePref = null;
				if (Application.loadedLevelName == "Survival")
					_ePref = Resources.Load<GameObject>("NPC/SURVIVAL NPC/" + _name);
				else
					_ePref = Resources.Load<GameObject>("NPC/" + _name);

				if (!_ePref)
					Debug.Log(_name + " не найден. Респаун " + this.name + " винг " + go.name);



				// The new NPC is parented to the same slot before the old one is removed with
				// DestroyImmediate, so it becomes the slot's first child, and AddNPC, which runs
				// right after, collects it.
				GameObject _newGO = (GameObject)Instantiate(_ePref, Vector3.forward * 100, Quaternion.identity);
			_newGO.transform.parent = _child.transform.parent;
			_newGO.transform.localPosition=Vector3.zero;
			_newGO.transform.localRotation=Quaternion.identity;

			NPCControl _npcScr = _newGO.GetComponent<NPCControl>();
				_npcScr.OnDie += NPCDie;
                if (Rank>0)
                    _npcScr.Rank = Rank;
				DestroyImmediate(_child);
			}
			else
			{
				_child.transform.localPosition = Vector3.zero;
				_child.transform.localRotation = Quaternion.identity;
				NPCControl _npcScr = _child.GetComponent<NPCControl>();
				_npcScr.OnDie += NPCDie;
                if (Rank > 0)
                    _npcScr.Rank = Rank;
			}
		}
	}

	void NPCDie(GameObject npc)
	{
		_npcList.Remove(npc);
        if (_npcList.Count == 0 && _done)
            Destroy(this.gameObject); // remove empty resp manager
    }
}
