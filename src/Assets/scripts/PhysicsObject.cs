/*
 * Moves an object in the XY plane from a heading angle in radians and a speed, and blends its swim
 * animations. Callers steer with turn, turnLeftTo or turnRightTo and set a throttle with
 * accelerate or brake. Subclasses call updatePhysics each frame to ease speed toward the target,
 * move the transform, apply a decaying vortex push and update the animation weights. Start must
 * run first, because it caches the transform and animation states that updatePhysics uses.
 */
using UnityEngine;

public class PhysicsObject : MonoBehaviour {

	public Animation meshAnimation;
	private AnimationState leftAnimation;
	private AnimationState rightAnimation;
	public float maxAnimationWeight = 0.25f;
	public float animationChangeSpeed = 1.0f;

	public bool isElement = false;

	protected bool haxFasterTurn = false;

	public float maxSpeed = 2;
	public float acceleration = 1;
	public float brakes = 1;
	public float turningSpeed = 1;
	public float speed;
	protected float angle;
	protected Vector2 vel;

	/// <summary>
	/// Seconds left of the smoke slowdown; while this is positive, the target speed is multiplied
	/// by smokePenaltyValue.
	/// </summary>
	public float smokePenalty;
	public float smokePenaltyValue = 0.5f;

	private float _turn;
	protected float turnValue {
		get { return _turn; }
	}
	private float _throttle;
	
	protected float throttle {
		get { return _throttle; }
	}
	
	private Transform thisTransform;

	protected virtual void Start() {
		
		angle = Angle.getAngle(transform.forward);
		setProperRotation();
		thisTransform = transform;

		if (meshAnimation) {
			leftAnimation = meshAnimation["left"];
			leftAnimation.wrapMode = WrapMode.PingPong;
			leftAnimation.layer = 1;
			leftAnimation.enabled = true;
			leftAnimation.weight = 0.0f;
			rightAnimation = meshAnimation["right"];
			rightAnimation.wrapMode = WrapMode.PingPong;
			rightAnimation.layer = 1;
			rightAnimation.enabled = true;
			rightAnimation.weight = 0.0f;
		}

	}
	
	public Vector3 vortexVel;
	public bool noVortex = false;
	
	protected virtual void updatePhysics() {
	
		Vector3 p;
		
		if(!isElement) {
			
			// Example: maxSpeed 2 and throttle 0.5 give a target of 1, or 0.5 under a smoke
			// penalty value of 0.5. From speed 0.3, with acceleration 1 and a 0.02 s frame, speed
			// becomes 0.32, and it never steps past the target.
			float max = _throttle * maxSpeed;
			if(smokePenalty > 0) {
				max *= smokePenaltyValue;
				smokePenalty -= Time.deltaTime;
				if(smokePenalty <= 0)
					smokePenalty = 0;
			}

			if(speed < max) {
				speed += Time.deltaTime * acceleration;
				if(speed > max)
					speed = max;
			}
			
			if(speed > max) {
				speed -= Time.deltaTime * brakes;
				if(speed < max)
					speed = max;
			}

			if(speed > 0.001f) {
				vel.x = speed * Mathf.Cos(angle);
				vel.y = speed * Mathf.Sin(angle);
				setProperRotation();
				
				// A sway of amplitude 0.15, driven by real time, is added after the rotation is
				// set, so it moves the object but doesn't turn it.
				vel.x += 0.15f * Mathf.Sin(Time.realtimeSinceStartup);
				vel.y += 0.15f * Mathf.Cos(Time.realtimeSinceStartup);
					
				p = thisTransform.position;
				p.x += vel.x * Time.deltaTime;
				p.y += vel.y * Time.deltaTime;
				thisTransform.position = p;
			}
			
		}
		
		if(Time.timeScale != 0) {
			if((vortexVel.x != 0 || vortexVel.y != 0) && !noVortex) {
				float oldSpeed = vortexVel.x;
				float oldSpeedY = vortexVel.y;
				// The push loses 0.08 units of length per second, and if either component flips
				// sign it has passed zero and is cleared. It is added to the position as a
				// displacement per frame.
				vortexVel -= vortexVel.normalized * (Time.deltaTime * 0.08f);
				if(vortexVel.x * oldSpeed < 0 || vortexVel.y * oldSpeedY < 0) vortexVel = new Vector3(0, 0, 0);
				p = thisTransform.position;
				p += vortexVel;
				thisTransform.position = p;
			}
		}
		
		if (meshAnimation) {
			
			if (_throttle <= 0.1f) {
				if (leftAnimation.weight <= 0 && rightAnimation.weight <= 0) {
					meshAnimation.CrossFade("idle", 1.0f);
				}
			} else {
				meshAnimation.CrossFade("forward", 1.0f);
			}

			
			// Turn layers change only once the forward clip is fully blended in. A negative turn
			// drains the left layer before raising the right one, and a positive turn does the
			// reverse.
			if (meshAnimation["forward"].weight >= 1.0f) {
				if (_turn < 0) {
					if (leftAnimation.weight > 0) {
						leftAnimation.weight -= Time.deltaTime * animationChangeSpeed;
					} else {
						rightAnimation.weight += Time.deltaTime * animationChangeSpeed;
					}
				}

				if (_turn > 0) {
					if (rightAnimation.weight > 0) {
						rightAnimation.weight -= Time.deltaTime * animationChangeSpeed;
					} else {
						leftAnimation.weight += Time.deltaTime * animationChangeSpeed;
					}
				}
			}
			if (_turn == 0 || _throttle <= 0.1f) {
				leftAnimation.weight -= Time.deltaTime * animationChangeSpeed;
				rightAnimation.weight -= Time.deltaTime * animationChangeSpeed;
			}
			
			if (leftAnimation.weight <= 0) {
				leftAnimation.weight = 0;
			}
			if (leftAnimation.weight > maxAnimationWeight) {
				leftAnimation.weight = maxAnimationWeight;
			}
			
			if (rightAnimation.weight <= 0) {
				rightAnimation.weight = 0;
			}
			if (rightAnimation.weight > maxAnimationWeight) {
				rightAnimation.weight = maxAnimationWeight;
			}

			rightAnimation.enabled = true;
			leftAnimation.enabled = true;

		}
		
	}

	/// <summary>
	/// Example: at angle 0 this is 90 degrees about Y, which points the model's forward along +x.
	/// In general forward becomes (cos angle, sin angle, 0), matching vel.
	/// </summary>
	void setProperRotation() {
        float a = angle * Mathf.Rad2Deg;
        transform.rotation = Quaternion.identity;
        transform.Rotate(new Vector3(-a, 90, 0));
	}
	
	public void turn(float t) {
		if (t < -1) t = -1;
		if (t > 1) t = 1;

		_turn = t;
		// The turn rate scales with the current speed, so a stopped object doesn't turn;
		// haxFasterTurn uses maxSpeed instead, for one call only. Example: speed 2, t 1,
		// turningSpeed 1 and a 0.02 s frame add 0.01 radians.
		if(haxFasterTurn)
			angle += maxSpeed * _turn * 0.25f * turningSpeed * Time.deltaTime;
		else
			angle += speed * _turn * 0.25f * turningSpeed * Time.deltaTime;
		haxFasterTurn = false;

	}
	
	public void turnLeftTo(float t, Vector3 limit) {
		
		// (-sin, cos) is the heading's left-hand normal, so d1 > 0 means the limit lies to the
		// left.
		Vector2 dir;
		dir.x = -Mathf.Sin(angle);
		dir.y = Mathf.Cos(angle);
		float d1 = Vector2.Dot(limit, dir);
		
		if (t < -1) t = -1;
		if (t > 1) t = 1;

		_turn = t;
		if(haxFasterTurn)
			angle += maxSpeed * _turn * 0.25f * turningSpeed * Time.deltaTime;
		else
			angle += speed * _turn * 0.25f * turningSpeed * Time.deltaTime;
		haxFasterTurn = false;
		
		Vector2 dir2;
		dir2.x = -Mathf.Sin(angle);
		dir2.y = Mathf.Cos(angle);
		float d2 = Vector2.Dot(limit, dir2);
		
		// If the limit moved from the left side to the right during this turn, the heading has
		// passed it, so it snaps onto the limit.
		if (d1 > 0 && d2 < 0)
			angle = Angle.getAngle(limit);
		
	}
	
	public void turnRightTo(float t, Vector3 limit) {
		
		Vector2 dir;
		dir.x = -Mathf.Sin(angle);
		dir.y = Mathf.Cos(angle);
		float d1 = Vector2.Dot(limit, dir);
		
		if (t < -1) t = -1;
		if (t > 1) t = 1;

		_turn = t;
		if(haxFasterTurn)
			angle += maxSpeed * _turn * 0.25f * turningSpeed * Time.deltaTime;
		else
			angle += speed * _turn * 0.25f * turningSpeed * Time.deltaTime;
		haxFasterTurn = false;
		
		Vector2 dir2;
		dir2.x = -Mathf.Sin(angle);
		dir2.y = Mathf.Cos(angle);
		float d2 = Vector2.Dot(limit, dir2);
		
		// Mirror of turnLeftTo: the heading snaps when the limit crosses from the right side to
		// the left.
		if (d1 < 0 && d2 > 0)
			angle = Angle.getAngle(limit);
		
	}
	
	public void accelerate(float throttle) {
		if (throttle > 1) throttle = 1;
		if (throttle < 0) throttle = 0;
		_throttle = throttle;
	}

	public void brake() {
		_throttle = 0;
	}
	
	public void setAngle(float a) {
		angle = a;
		// vel is refreshed at once, but the model's rotation follows only while moving, as in
		// updatePhysics.
		vel.x = speed * Mathf.Cos(angle);
		vel.y = speed * Mathf.Sin(angle);
		if (speed > 0.001f)
			setProperRotation();
	}
	
	public float getAngle() {
		return angle;
	}

}
