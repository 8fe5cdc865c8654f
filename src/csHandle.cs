/*
 * Turns circular drags around the center of a bottom-left steering zone into a steering-wheel
 * angle. Each physics step, the angle swept between the previous and current pointer positions,
 * seen from the zone center, is added to a running handle angle clamped to ±360. With no pointer
 * held, the handle springs back toward zero. A second angle follows the handle at a limited rate;
 * divided by 720, it becomes Global.curWheelSteer, while the handle angle goes to
 * Global.curHandleSteer.
 */
using UnityEngine;

public class csHandle : MonoBehaviour {

	Vector2 handle_CenterPos;
	Vector2 handle_StartPos;
	Vector2 handle_PrevPos;
	Vector2 handle_CurPos;
	Vector2 prevPos;
	Rect steerRect;

	float real_current_HandleAngle;
	float virtual_HandleAngle;
	float current_HandleAngle;
	float decreaseAngleStep;
	float increaseWheelAngleStep;

	float limit;

	float exportValue1;
	float exportValue2;
	float exportValue3;
	float exportValue4;


	bool isSteering;
	private bool Inited;


	// Use this for initialization
	void Start () {
		handle_StartPos = new Vector2 (0, 0);
		handle_PrevPos = new Vector2 (0, 0);
		prevPos = new Vector2(0, 0);
		current_HandleAngle = 0;
		virtual_HandleAngle = 0;
		real_current_HandleAngle = 0;
		// Both steps are in degrees per physics step: the handle recenters by 100 once released,
		// and the wheel angle chases the handle by up to 100.
		decreaseAngleStep = 100;
		increaseWheelAngleStep = 100;

		isSteering = false;

		// The zone covers the left 30% of the width and the bottom 30% of the height; its center
		// is the pivot that drags are measured around.
		steerRect = new Rect (0, Screen.height*0.7f, Screen.width * 0.3f, Screen.height * 0.3f);
		handle_CenterPos = steerRect.center;
		// Dead-zone radius of one thirtieth of the screen height; samples within this distance of
		// the pivot are ignored, so angles are only measured with the pointer some way out from
		// the center.
		limit = Screen.height / 30f;

	}
	

	void FixedUpdate () {
		if (Global.gGamePaused) return;
		if (Global.GameState == ConstValue.gsFinished) return;

		float fAngle = 0.0F;
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			int nPressCount = Input.touchCount;
			if (nPressCount == 0)
				Global.ResetTouch();
			else {
				for (int i=0; i<nPressCount; i++) {
					Touch touch = Input.GetTouch (i);
					Vector2 pos = ScreenToGUIPoint (touch.position);
					if(GetDistance(handle_CenterPos,pos) > limit)
					{
						if(steerRect.Contains(pos))
						{
							if(Global.HandleId == -1) 
								Global.HandleId = Global.Reg_HandleId(touch.fingerId);

							if(touch.fingerId == Global.HandleId)
							{
								// A zero prevPos means there is no earlier sample for this drag,
								// so the first sample only seeds it and adds no angle.
								if(prevPos.x == 0 && prevPos.y == 0)
									prevPos = ScreenToGUIPoint(touch.position);
								else if(pos != prevPos)
								{
									Vector2 v1 = prevPos - handle_CenterPos;
									Vector2 v2 = pos - handle_CenterPos;
									fAngle = Vector2.Angle(v1,v2);
									// Sign of the 2D cross product: with GUI y pointing down, a
									// clockwise drag on screen gives a positive value and adds to
									// the angle.
									float sign = (v1.x * v2.y) - (v1.y * v2.x);
									// Steps wider than 90 degrees add nothing, yet prevPos still
									// moves to the new point, so the next step starts from there.
									if(fAngle <= 90.0F)
									{
										if(sign < 0.0F)
											fAngle = -fAngle;

										// virtual_HandleAngle keeps accumulating past the clamp,
										// so after overwinding, the handle must be turned back by
										// the excess before current_HandleAngle leaves ±360.
										virtual_HandleAngle += fAngle;
										current_HandleAngle = Mathf.Clamp(virtual_HandleAngle, -360.0F ,360.0F);
									}
									prevPos = pos;
								}

							}
						}
					}
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						if(Global.HandleId == touch.fingerId)
							Global.HandleId = -1;
					} 
				}
			}
			// No finger owns the handle, so the sample is cleared and the angle moves 100 degrees
			// toward zero without crossing it; for example, 250 becomes 150, then 50, then 0. The
			// running total is reset to match.
			if(Global.HandleId == -1)
			{
				prevPos = new Vector2(0, 0);
				if(current_HandleAngle > 0.0F)
				{
					current_HandleAngle = current_HandleAngle - decreaseAngleStep;
					if(current_HandleAngle < 0.0F) current_HandleAngle = 0.0F;
				}
				else if(current_HandleAngle < 0.0F)
				{
					current_HandleAngle = current_HandleAngle + decreaseAngleStep;
					if(current_HandleAngle > 0.0F) current_HandleAngle = 0.0F;
				}
				virtual_HandleAngle = current_HandleAngle;
			}
			
		} 
		else {
			if(Input.GetMouseButton(0))
			{
				Vector2 pos = ScreenToGUIPoint(Input.mousePosition);
				if(GetDistance(pos,handle_CenterPos) > limit)
				{
					if(steerRect.Contains(pos))
					{
						if(prevPos.x == 0 && prevPos.y == 0)
							prevPos = ScreenToGUIPoint(Input.mousePosition);
						else if(pos != prevPos)
						{
							Vector2 v1 = prevPos - handle_CenterPos;
							Vector2 v2 = pos - handle_CenterPos;
							fAngle = Vector2.Angle(v1,v2);
							float sign = (v1.x * v2.y) - (v1.y * v2.x);
							if(fAngle <= 90.0F)
							{
								if(sign < 0.0F)
									fAngle = -fAngle;
								virtual_HandleAngle += fAngle;
								current_HandleAngle = Mathf.Clamp(virtual_HandleAngle, -360.0F ,360.0F);
							}
							prevPos = pos;
						}
					}
				}
				
			}
			else
			{
				prevPos = new Vector2(0, 0);
				if(current_HandleAngle > 0.0F)
				{
					current_HandleAngle = current_HandleAngle - decreaseAngleStep;
					if(current_HandleAngle < 0.0F) current_HandleAngle = 0.0F;
				}
				else if(current_HandleAngle < 0.0F)
				{
					current_HandleAngle = current_HandleAngle + decreaseAngleStep;
					if(current_HandleAngle > 0.0F) current_HandleAngle = 0.0F;
				}
				virtual_HandleAngle = current_HandleAngle;
			}
			
		}
		// The wheel angle follows at a limited rate; for example, with the handle at 360 and the
		// wheel at 0, the wheel goes to 100, 200, 300, then snaps to 360 once it is within one
		// step.
		if (real_current_HandleAngle != current_HandleAngle) {
			if(current_HandleAngle > real_current_HandleAngle) {
				if(current_HandleAngle > real_current_HandleAngle + decreaseAngleStep) {
					real_current_HandleAngle += increaseWheelAngleStep;
				}
				else {
					real_current_HandleAngle = current_HandleAngle;
				}
			}
			else {
				if(current_HandleAngle < real_current_HandleAngle - decreaseAngleStep) {
					real_current_HandleAngle -= increaseWheelAngleStep;
				}
				else {
					real_current_HandleAngle = current_HandleAngle;
				}
			}

		}
		Global.curHandleSteer = current_HandleAngle;
		// Because the handle is clamped to ±360, this value stays within ±0.5.
		Global.curWheelSteer = real_current_HandleAngle / 720f;
	}


	Vector2 ScreenToGUIPoint(Vector2 input) {
		return new Vector2(input.x, Interpolate (input.y, Screen.height, 0, 0, Screen.height));
	}

	float Interpolate(float xVar,float xMin,float xMax,float yMin,float yMax)
	{
		return ((xVar - xMin) / (xMax-xMin)) * (yMax-yMin) + yMin;
	}

	float GetHandleStepAngle(Vector2 CenterPos, Vector2 StartPos, Vector2 PrevPos, Vector2 CurPos) {
		float fStart = GetAngle(CenterPos, StartPos);
		float fPos1 = GetAngle(CenterPos, PrevPos);
		float fPos2 = GetAngle(CenterPos, CurPos);

		fPos1 -= fStart;
		if (fPos1 < 0.0f)
			fPos1 = 360.0f + fPos1;
		
		fPos2 -= fStart;
		if (fPos2 < 0.0f)
			fPos2 = 360.0f + fPos2;

		return fPos2 - fPos1;
	}

	Vector2 GetCurOffsetPos(Vector2 CenterPos, Vector2 StartPos, float PrevAngle) {
		float fStart = GetAngle(CenterPos, StartPos);
		float fCurAngle = fStart + PrevAngle;
		if (fCurAngle >= 360.0f)
			fCurAngle -= 360.0f;
		else if (fCurAngle < 0.0f)
			fCurAngle = 360.0f + fCurAngle;
		Vector2 radVector = StartPos - CenterPos;
		float fPower = Mathf.Sqrt(radVector.x * radVector.x + radVector.y * radVector.y);
		float fNewX = CenterPos.x - fPower * Mathf.Cos(fCurAngle * Mathf.PI / 180.0f);
		float fNewY = CenterPos.y - fPower * Mathf.Sin(fCurAngle * Mathf.PI / 180.0f);
		return new Vector2(fNewX, fNewY);
	}

	float GetAngle(Vector2 CenterPos, Vector2 CurPos) {
		Vector2 radVector = CurPos - CenterPos;
		float fX = CenterPos.x - Mathf.Sqrt(radVector.x * radVector.x + radVector.y * radVector.y);
		float fY = CenterPos.y;
		Vector2 orgVector = new Vector2(fX, fY);
		Vector2 dir = orgVector - CenterPos;
		
		float fAngle = Vector2.Angle(dir, radVector);
		if (CurPos.y > CenterPos.y)
			fAngle = 360.0f - fAngle;
		else if (CurPos.y == CenterPos.y && CurPos.x > CenterPos.x)
			fAngle = 180.0f;
		else if (CurPos.y == CenterPos.y && CurPos.x < CenterPos.x)
			fAngle = 0.0f;
		
		return fAngle;
	}

	float GetDistance(Vector2 start,Vector2 end)
	{
		return Mathf.Sqrt((end.x - start.x) * (end.x - start.x) + (end.y - start.y) * (end.y - start.y));
	}


	void OnGUI()
	{
	}
}
