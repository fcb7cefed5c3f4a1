// Stand-in for Simple Waypoint System (PathManager, hoMove), a plug-in that these machines cannot
// have, written from its callers in Respawn.cs and Wing.cs. hoMove runs its object along the path
// in straight lines, at speed x tween.timeScale, and sends each waypoint's messages on reaching it.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path: its waypoints in order.
/// </summary>
public class PathManager : MonoBehaviour
{
	public Transform[] waypoints;
}

/// <summary>
/// Moves its object along a path.
/// </summary>
public class hoMove : MonoBehaviour
{
	/// <summary>
	/// The running move of a path; timeScale is a factor on the speed.
	/// </summary>
	public class Tween
	{
		public float timeScale = 1;
	}

	public PathManager pathContainer;
	public float speed = 5;
	// Added to every waypoint's position.
	public Vector3 sizeToAdd;
	public bool orientToPath;
	[HideInInspector]
	public Tween tween;
	// One entry per waypoint, sent to this object on reaching it.
	public List<MessageOptions> _messages = new List<MessageOptions>();

	int _next = -1; // the waypoint it heads for; -1 when stopped
	int _run;       // counts SetPath and Stop, so a message that changes the path ends the old run

	/// <summary>
	/// Puts the object on the first waypoint and starts a new move along the path.
	/// </summary>
	public void SetPath(PathManager path)
	{
		pathContainer = path;
		tween = new Tween();
		_run++;
		_next = 0;
		transform.position = Point(0);
	}

	/// <summary>
	/// Gives every waypoint a message entry whose slot 0 is empty, and drops entries past the last
	/// waypoint.
	/// </summary>
	public void initMassage()
	{
		int _count = pathContainer.waypoints.Length;
		if (_messages.Count > _count)
			_messages.RemoveRange(_count, _messages.Count - _count);
		while (_messages.Count < _count)
			_messages.Add(new MessageOptions());
		foreach (MessageOptions _m in _messages)
		{
			if (_m.message.Count > 0)
				continue;
			_m.message.Add("");
			_m.type.Add(MessageOptions.ValueType.None);
			_m.obj.Add(null);
			_m.text.Add("");
			_m.num.Add(0);
			_m.vect2.Add(Vector2.zero);
			_m.vect3.Add(Vector3.zero);
		}
	}

	public void Stop()
	{
		_run++;
		_next = -1;
	}

	Vector3 Point(int i)
	{
		return pathContainer.waypoints[i].position + sizeToAdd;
	}

	void Update()
	{
		if (_next < 0)
			return;
		float _step = speed * tween.timeScale * Time.deltaTime;
		int _thisRun = _run;
		while (_next >= 0 && _run == _thisRun)
		{
			Vector3 _to = Point(_next) - transform.position;
			if (orientToPath && _to != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(_to);
			if (_to.magnitude > _step)
			{
				transform.position += _to.normalized * _step;
				return;
			}
			_step -= _to.magnitude;
			transform.position = Point(_next);
			int _reached = _next;
			_next = _reached + 1 < pathContainer.waypoints.Length ? _reached + 1 : -1;
			SendMessages(_reached);
		}
	}

	void SendMessages(int i)
	{
		MessageOptions _m = _messages[i];
		for (int k = 0; k < _m.message.Count; k++)
		{
			if (string.IsNullOrEmpty(_m.message[k]))
				continue;
			switch (_m.type[k])
			{
				case MessageOptions.ValueType.Object:
					gameObject.SendMessage(_m.message[k], _m.obj[k]);
					break;
				case MessageOptions.ValueType.Text:
					gameObject.SendMessage(_m.message[k], _m.text[k]);
					break;
				case MessageOptions.ValueType.Numeric:
					gameObject.SendMessage(_m.message[k], _m.num[k]);
					break;
				case MessageOptions.ValueType.Vector2:
					gameObject.SendMessage(_m.message[k], _m.vect2[k]);
					break;
				case MessageOptions.ValueType.Vector3:
					gameObject.SendMessage(_m.message[k], _m.vect3[k]);
					break;
				default:
					gameObject.SendMessage(_m.message[k]);
					break;
			}
		}
	}
}
