/*
 * Drives one wing, a group of NPCs flying together on a hoMove path. Start moves numbered children
 * under the ParentTo objects and can add the BackSide material. While the wing is on the front
 * path, Update banks it into turns. When the front path ends, NextPath sends the wing down an
 * attack path that ends in Free, or StartNPC hands each NPC to the Respawn and removes the wing.
 * MessageOptions holds a path message as parallel lists, where index 0 of message, type and obj
 * holds the name, kind and object argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(hoMove))]
public class Wing : MonoBehaviour
{
	public Material BackSide;
	public float SpeedToFront;
	public float SpeedToAtack;
    public bool OrientToPath = true;
    public float MaxAngle = 50;

	public List<GameObject> ParentTo;
	
	[HideInInspector]
	public int indx;
	public PlaySound AttackSound;
	public PlaySound PathSound;

	public bool NotRefresh=false;

	public void Awake()
	{
		// Resets the inspector value; Awake runs inside Instantiate for an active prefab, before
		// Respawn reads this field.
		NotRefresh = false;
	}

	// Use this for initialization
	void Start()
	{
		MoveScript = gameObject.GetComponent<hoMove>();
		Fight = false;

		if (BackSide)
			AddBackMat();

		if (ParentTo.Count > 0)
		{
			Transform[] _TrArr = new Transform[ParentTo.Count];
			for (int i = 0; i < this.transform.childCount; i++)
			{
				Transform _tr = this.transform.GetChild(i);
				if (_tr.gameObject.name == "static")
					continue;
				// Non-static children must be named with a number, or int.Parse throws; a child
				// named 2 goes to ParentTo[2], and numbers at or past ParentTo.Count are left in
				// place.
				int _id = int.Parse(_tr.gameObject.name);
				if (_id < ParentTo.Count)
					_TrArr[_id] = _tr;
			}

			for (int i = 0; i < ParentTo.Count; i++)
			{
				if (_TrArr[i] == null)
					continue;
				_TrArr[i].transform.parent=ParentTo[i].transform;
				_TrArr[i].transform.localPosition=Vector3.zero;
				_TrArr[i].transform.localRotation=Quaternion.identity;
			}

		}
	}


	void AddBackMat()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			GameObject _child = this.transform.GetChild(i).GetChild(0).GetChild(0).gameObject;
			MeshRenderer _meshRender = _child.GetComponent<MeshRenderer>();
			Material[] _matArr = new Material[_meshRender.sharedMaterials.Length + 1];
			for (int j = 0; j < _meshRender.sharedMaterials.Length; j++)
			{
				_matArr[j] = _meshRender.sharedMaterials[j];
			}
			// The renderer gets a new array with BackSide appended after the existing materials.
			_matArr[_meshRender.sharedMaterials.Length] = BackSide;
			_meshRender.sharedMaterials = _matArr;
		}
	}

	void RemoveBackMat()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			GameObject _child = this.transform.GetChild(i).GetChild(0).GetChild(0).gameObject;
			MeshRenderer _meshRender = _child.GetComponent<MeshRenderer>();
			// Drops the last material, which is where AddBackMat put BackSide.
			Material[] _matArr = new Material[_meshRender.sharedMaterials.Length - 1];
			for (int j = 0; j < _meshRender.sharedMaterials.Length-1; j++)
			{
				_matArr[j] = _meshRender.sharedMaterials[j];
			}
			_meshRender.sharedMaterials = _matArr;
		}
	}

	void OnGUI()
	{
		if (_resp != null)
			if (_resp.DebugTime)
			{
				Rect R = new Rect(Camera.main.WorldToScreenPoint(this.gameObject.transform.position), new Vector2(30, 18));
				R.y = Screen.height - R.y;
				GUI.Label(R, _time.ToString());
			}
    }

	bool Fight;
	int UnitCount;
	hoMove MoveScript;

	Vector3 _forward;
	float _angle;
	float TekAngle;
	// Update is called once per frame
	void Update()  // re-orient to path
	{
		if (Fight)
		{
			if (_resp != null)
			{
				_time += Time.deltaTime;
				if (_resp.MoveSpeedLine.Count > TekMSL)
				{
					MoveSpeed _msl = _resp.MoveSpeedLine[TekMSL];
					if (_msl.time <= _time)
					{
						// Same rule as Respawn.Update, applied to this wing only when the Respawn
						// has AplayForUnits set.
						MoveScript.tween.timeScale = 1 + UnityEngine.Random.Range(_resp.MoveSpeedLine[TekMSL].MinSpeed, _resp.MoveSpeedLine[TekMSL].MaxSpeed) / MoveScript.speed;
						_time = 0;
						TekMSL++;
						if (TekMSL == _resp.MoveSpeedLine.Count && _resp.LoopSpeed)
							TekMSL = 0;
					}
				}

			}
		}
		else
		{
			// The turn's side gives the angle its sign, so the bank grows one degree per frame
			// toward it, up to MaxAngle; while the heading holds, the bank eases back to level.
			float _ang=_forward == transform.forward ? 0 : Vector3.Angle(_forward, transform.forward) * Mathf.Sign(Vector3.Cross(_forward, transform.forward).y);
            // One degree per frame: after 30 frames of turning right, TekAngle is 30, and once the
            // turn stops it takes 30 more frames to return to 0.
            TekAngle = _ang == 0 ? Mathf.MoveTowards(TekAngle, 0, 1) : TekAngle + Mathf.Sign(_ang);
            TekAngle = Mathf.Clamp(TekAngle, -MaxAngle, MaxAngle);
            // Subtracts the current roll before applying -TekAngle, so the roll is set rather than
            // added each frame; a TekAngle of 30 leaves a roll of -30, shown as 330.
            transform.Rotate(Vector3.forward, -transform.rotation.eulerAngles.z- TekAngle);
            _forward = transform.forward;
			_angle = _ang;       
		}
	}

	void NextPath(Respawn Resp)
	{
		if (BackSide)
			RemoveBackMat();
		PathManager _pathAtack=null;
		if (Resp.AttackPath.Count > 0)
		{
			int i = indx;
			if (Resp.UseAsRandom)
			{
                UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup * 100000);
                i = UnityEngine.Random.Range(0, Resp.AttackPath.Count);
			}

			// Clamped like the front path, so with fewer attack paths than wings the later wings
			// share the last one.
			i = Mathf.Min(i, Resp.AttackPath.Count-1);
			_pathAtack = Resp.AttackPath[i];
		}
		Fight = true;		
		if (PathSound)
			Destroy(PathSound);
		if (AttackSound)
			AttackSound.Play();
		ActivateTurrets(this.transform);
		// Starts the Respawn's speed schedule; _resp is kept only when each wing runs the schedule
		// itself.
		Resp.StartTimer = true;
		if (Resp.AplayForUnits)
			_resp = Resp;
		// Clears any bank left from the front path, since Update stops banking once Fight is true.
		transform.Rotate(Vector3.forward, -transform.rotation.eulerAngles.z);
		if (_pathAtack == null)
		{
			MoveScript.Stop();
			StopAllCoroutines();
			return;
		}
		
		Resp._MTarget.Add(MoveScript);
        MoveScript.orientToPath = OrientToPath;
		MoveScript.speed = SpeedToAtack;
		MoveScript.sizeToAdd = this.transform.position - _pathAtack.waypoints[0].position;

		MoveScript.SetPath(_pathAtack);
		// Clears the front path's messages so that initMassage starts from an empty list.
		MoveScript._messages.Clear();
		MoveScript.initMassage();
		// The last message names Free, with this wing's GameObject as its argument.
		MoveScript._messages[MoveScript._messages.Count - 1].message[0] = "Free";
		MoveScript._messages[MoveScript._messages.Count - 1].type[0] = MessageOptions.ValueType.Object;
		MoveScript._messages[MoveScript._messages.Count - 1].obj[0] = this.gameObject;
	}

	void ActivateTurrets(Transform tr)
	{
		NPCControl _npcScr = tr.gameObject.GetComponent<NPCControl>();
		if (_npcScr)
		{
			_npcScr.ActivateTurrets();
		}
		if (tr.childCount == 0)
			return;
		for (int i = 0; i < tr.childCount; i++)
			ActivateTurrets(tr.GetChild(i));
	}

	void Free(GameObject go)
	{
		NPCControl _npcScr = go.GetComponent<NPCControl>();
		if (_npcScr)
			_npcScr.Free(go);
		else
			Destroy(go);
		// Destroy is deferred to the end of the frame, so the children can still be visited after
		// it.
		Transform tr = go.transform;
		if (tr.childCount == 0)
			return;
		for (int i = 0; i < tr.childCount; i++)
			Free(tr.GetChild(i).gameObject);
	}

	void StartNPC(Respawn Resp)
	{
		if (BackSide)
			RemoveBackMat();
		transform.Rotate(Vector3.forward, -transform.rotation.eulerAngles.z);
		GoFighter(this.transform, Resp);
		MoveScript.Stop();
		Resp.StartTimer = true;
		Destroy(this.gameObject);
	}

	void GoFighter(Transform tr, Respawn Resp)
	{
		NPCControl _npcScr = tr.gameObject.GetComponent<NPCControl>();
		if (_npcScr)
		{
			_npcScr.StartNPC(Resp);
		}
		if (tr.childCount == 0)
			return;
		for (int i = 0; i < tr.childCount; i++)
			GoFighter(tr.GetChild(i), Resp);
	}




	float _time=0;
	int TekMSL = 0;
	Respawn _resp;

}
[System.Serializable]
public class MessageOptions {
	public enum ValueType {
		None = 0,
		Object = 1,
		Text = 2,
		Numeric = 3,
		Vector2 = 4,
		Vector3 = 5
	}
	
	public List<string> message = new List<string>();
	public List<ValueType> type = new List<ValueType>();
	public List<UnityEngine.Object> obj = new List<UnityEngine.Object>();
	public List<string> text = new List<string>();
	public List<float> num = new List<float>();
	public List<Vector2> vect2 = new List<Vector2>();
	public List<Vector3> vect3 = new List<Vector3>();
}
