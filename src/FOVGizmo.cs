/*
 * Draws, in the Scene view, the outline where a camera's view lands on colliders. Update runs in
 * edit mode too, and caches half of cam's vertical field of view. OnDrawGizmos then casts four
 * rays from this object, tilted by that half angle in pitch and by half times Aspect in yaw, and
 * joins the four hit points with yellow lines.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class FOVGizmo : MonoBehaviour
{
	public Camera cam;
	public Vector3 camPos;
	/// <summary>
	/// Scales the yaw of the corner rays against their pitch; with a 60 degree view, 0.75 gives 30
	/// degrees of pitch and 22.5 of yaw.
	/// </summary>
	public float Aspect=0.75f;
	float fov;
	float fovDeg;
	float HalfFovDeg;
	float tg;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		fovDeg = cam.fieldOfView;
		HalfFovDeg = fovDeg / 2;
		fov = HalfFovDeg * Mathf.Deg2Rad;
		tg = (float)Math.Tan(fov);
		camPos = transform.position;
	}

	void _OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		RaycastHit hit=new RaycastHit();
		Physics.Raycast(new Ray(transform.position, transform.forward), out hit, 150.0F);
		Vector3 xz=Vector3.one;
		xz.x *= tg * hit.distance;
		xz.z *=tg * hit.distance;
		xz.y = 0;
		xz.x *= Aspect;
		Vector3 target = hit.point;
		Vector3 Left_N = target - xz;
		Vector3 Right_V = target + xz;
		Vector3 Left_V = new Vector3(Right_V.x, 0, Left_N.z);
		Vector3 Right_N = new Vector3(Left_N.x, 0, Right_V.z);

		Vector3 yUp = Vector3.up * 0.05f;
		Gizmos.DrawLine(Left_N + yUp, Left_V + yUp);
		Gizmos.DrawLine(Left_V + yUp, Right_V + yUp);
		Gizmos.DrawLine(Right_V+yUp, Right_N + yUp);
		Gizmos.DrawLine(Right_N + yUp, Left_N + yUp);
	}

	void OnDrawGizmos()
	{
		Quaternion Rot = transform.rotation;
		RaycastHit Hit_RU = new RaycastHit();
		RaycastHit Hit_RD = new RaycastHit();
		RaycastHit Hit_LD = new RaycastHit();
		RaycastHit Hit_LU = new RaycastHit();
		bool IsGetAll = true;
		Gizmos.color = Color.yellow;
		// Until Update has run, HalfFovDeg is zero, so all four rays point straight ahead.
		transform.Rotate(new Vector3(HalfFovDeg, HalfFovDeg*Aspect, 0));
		IsGetAll &= Physics.Raycast(new Ray(transform.position, transform.forward), out Hit_RU, 150.0F);
		// Rotate is relative, so the saved rotation is restored after each corner; otherwise the
		// offsets would add up and the object would be left tilted in the scene.
		transform.rotation = Rot;
		transform.Rotate(new Vector3(HalfFovDeg,-HalfFovDeg * Aspect, 0));
		IsGetAll &= Physics.Raycast(new Ray(transform.position, transform.forward), out Hit_RD, 150.0F);
		transform.rotation = Rot;
		transform.Rotate(new Vector3(-HalfFovDeg, -HalfFovDeg * Aspect, 0));
		IsGetAll &= Physics.Raycast(new Ray(transform.position, transform.forward), out Hit_LD, 150.0F);
		transform.rotation = Rot;
		transform.Rotate(new Vector3(-HalfFovDeg, HalfFovDeg * Aspect, 0));
		IsGetAll &= Physics.Raycast(new Ray(transform.position, transform.forward), out Hit_LU, 150.0F);
		transform.rotation = Rot;

		Vector3 yUP = Vector3.up * 0.05f;
		float divZ = 0.2F;
		Vector3 P_RU = Hit_RU.point + yUP;
		P_RU.z += divZ ;
		Vector3 P_RD = Hit_RD.point + yUP;
		P_RD.z += divZ;
		Vector3 P_LD = Hit_LD.point + yUP;
		P_LD.z -= divZ*2;
		Vector3 P_LU = Hit_LU.point + yUP;
		P_LU.z -= divZ*2;

		// The outline is drawn only when all four rays hit within 150 units.
		if (IsGetAll)
		{
			Gizmos.DrawLine(P_RU, P_RD);
			Gizmos.DrawLine(P_RD, P_LD);
			Gizmos.DrawLine(P_LD, P_LU);
			Gizmos.DrawLine(P_LU, P_RU);
		}
	}
}
