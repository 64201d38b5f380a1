/*
 * Drives a fleeing truck relative to the player's car. Each frame, ActionChase measures the z gap
 * to the player plus an offset and nudges speedMultipler to overtake, fall back or hold position.
 * FixedUpdate moves the rigidbody forward by velocity times speedMultipler, steers x toward the
 * current track and derives yaw and roll from the strafe speed. On the first alignment it starts
 * the escape: the career level finish, then nitro and three boosts before the truck is destroyed.
 * Cars entering its trigger make it change track.
 */
using UnityEngine;
using System.Collections;

public class ThiefTruckMovement : MonoBehaviour
{
			#region VARIABLES

			/// <summary>
			/// The current track.
			/// </summary>
		public int currentTrack = 2;

			/// <summary>
			/// The strafe speed.
			/// </summary>
		public float strafeSpeed = 8.5f;

			/// <summary>
			/// The rotation factor.
			/// </summary>
		public float yRotationFactor = 2.75f;
		/// <summary>
		/// Scales the roll taken from the smoothed strafe change.
		/// </summary>
		public float zRotationFactor = 3.5f;


		/// <summary>
		/// Multiplies velocity in the forward step; SpeedUp and SpeedDown change it only while
		/// Time.timeScale is above 0.5.
		/// </summary>
		public float speedMultipler = 1.0f;

			/// <summary>
			/// This truck's forward speed relative to the player's.
			/// </summary>
		public float SpeedRatio
		{
				get
				{
						// A truck with no forward speed returns 0 without reading the player's
						// speed.
						if (_rigidbody.velocity.z == 0)
						{
								return 0.0f;
						}
						return Mathf.Abs(_rigidbody.velocity.z / SingletonBehaviour<PlayerManager>.instance.carMovement.rigidbody.velocity.z);
				}
		}

		/// <summary>
		/// The forward speed, scaled by speedMultipler.
		/// </summary>
		float _velocity = 50f;
		public float velocity
		{
			get
			{
				return _velocity;
			}
			set
			{
				// While freezeVelocity is set, assignments are ignored.
				if(!freezeVelocity)
				_velocity = value;
			}
		}

		/// <summary>
		/// Whether a track change is allowed.
		/// </summary>
		bool canChangeTrack = true;
		public bool freezeVelocity;
		/// <summary>
		/// Set on the first alignment, so the escape starts once; after that the truck weaves
		/// instead of following tracks.
		/// </summary>
		bool followNitro = false;

			/// <summary>
			/// The rigidbody.
			/// </summary>			
		private Rigidbody _rigidbody;

		private float currentStrafeVelocity = 0f;
		private float previousStrafeVelocity = 0;
		private float strafeVelocityChange = 0;

		private float smoothedStrafeVelocityChange;
		private float smoothedStrafeVelocityChangeVelocity;

		private float xRotationVelocity;

		public GameObject nitroObject;

		#endregion

		/// <summary>
		/// Awake this instance.
		/// </summary>
		void Awake()
		{
				_rigidbody = rigidbody;
		}
		
			/// <summary>
			/// Update this instance.
			/// </summary>
		void Update()
		{ 
				ActionChase(15f);
		}

		void FixedUpdate()
		{
				_rigidbody.MovePosition(CalculateDesiredPosition());
				_rigidbody.MoveRotation(CalculateDesiredRotation());
		}

		#region Methods

		/// <summary>
		/// Positive when the player is ahead of the truck along z.
		/// </summary>
		float HowFarIsPlayer()
		{
			return SingletonBehaviour<PlayerManager>.instance.carMovement.transform.position.z - transform.position.z;
		}

			/// <summary>
			/// Changes the track.
			/// </summary>
			/// <param name="direction">Whether we're changing track to the right (1) or left (-1).</param>
		public void ChangeTrack(int direction)
		{
				if(canChangeTrack)
				{
					canChangeTrack = false;
					StartCoroutine(DelayChangeTrack(direction));
				}
		}

		IEnumerator DelayChangeTrack(int dir)
		{
			// Mathf.Sign returns 1 for zero, so a direction of 0 moves right; the result is
			// clamped to tracks 0 to 3.
			currentTrack = Mathf.Clamp(currentTrack + (int)Mathf.Sign(dir), 0 , 3);
			// Blocks further track changes for half a second.
			yield return new WaitForSeconds(0.5f);						
			canChangeTrack = true;
		}

		public void SpeedUp(float val = 0.1f)
		{
			if(Time.timeScale > 0.5f)
			speedMultipler+=val;
		}
               
		public void SpeedDown(float val = 0.1f)
		{
			SpeedUp(-val);
		}

		public void ActionPursuit()
		{
			if(!SingletonBehaviour<PlayerManager>.instance.carMovement.turboLocked)
				ActionChase(-2);
			else
				ActionChase(-15);
		}

		public void ActionAlign(float extraValue = 0f)
		{
			if(SpeedRatio < 1.0f && (HowFarIsPlayer() + extraValue) < 0.0f)
			SpeedUp(0.01f);	   

			if(SpeedRatio > 1.0f && (HowFarIsPlayer() + extraValue) > 0.0f)
				SpeedDown(0.01f);

			if(!followNitro)
				TheGreatEscapeProcedure();
				
			followNitro = true;
		}

		public void ActionChase(float extraValue = 0.0f)
		{
				if(SingletonBehaviour<PlayerManager>.instance.carMovement == null)
				return;

				// Example: with extraValue 15 and the player 10 ahead, the target is 25, which is
				// above 4, so the truck overtakes. It aligns once it runs about 15 ahead, where
				// the target falls within ±0.3.
				float target = HowFarIsPlayer() + extraValue;

				if(target < -4)
				{
					ActionBeOvertaken();
					return;
				}

				if(target > 4)
				{
					ActionOvertake();
					return;
				}

				if(target < .3f && target > -.3f)
				{
					ActionAlign(extraValue);
					// A target between 0.3 and 4 on either side changes nothing, so speed holds.
					return;
				}
		}

		public void ActionOvertake()
		{

				// Works toward 1.3 times the player's speed while catching up.
				if(SpeedRatio < 1.3f && HowFarIsPlayer() > -5.0f)
				SpeedUp(0.01f);	   

				if(SpeedRatio > 1.3f)
					SpeedDown(0.01f);
			
		}

		public void ActionBeOvertaken()
		{
				// Works toward 0.9 times the player's speed, and slows only while the player is
				// less than 10 ahead.
				if(SpeedRatio > 0.9f && HowFarIsPlayer() < 10.0f)
				SpeedDown(0.01f);

				if(SpeedRatio < 0.9f)
					SpeedUp(0.01f);
				
		}

		public void TheGreatEscapeProcedure()
		{
				StartCoroutine(SingletonBehaviour<PlayerManager>.instance.FinishCareerLevel(8.0f));
				StartCoroutine(EscapeAccelerationCorutine());
		}

		IEnumerator EscapeAccelerationCorutine()
		{
				// Nitro and the first boost come at 5 s, more boosts at 6 and 7 s, and destruction
				// at 8 s; each boost adds 1 to speedMultipler.
				yield return new WaitForSeconds(5.0f);

				nitroObject.SetActive(true);

				SpeedUp(1.0f);

				// Marks MobManager generation finished and sets its mode to Nothing.
				MobManager.instance._isGenerationFinish = true;
				MobManager.instance.targetGenerationMode = GenerationMode.Nothing;

				yield return new WaitForSeconds(1.0f);

				SpeedUp(1.0f);

				yield return new WaitForSeconds(1.0f);

				SpeedUp(1.0f);

				yield return new WaitForSeconds(1.0f);

				Destroy(gameObject);
				
		}
			#endregion

		private Vector3 CalculateDesiredPosition ()
		{
				// Work out where we want to position this object

				Vector3 desiredPosition = _rigidbody.position;
				
				if(!followNitro)
					desiredPosition.x = Mathf.SmoothDamp(_rigidbody.position.x, CarMovement.TrackToX(currentTrack), ref currentStrafeVelocity, (1f / strafeSpeed), 5.5f,  Time.fixedDeltaTime);
				else
				desiredPosition.x = Mathf.SmoothDamp(_rigidbody.position.x, Mathf.Sin(MobManager.instance.sinTime) * 4.5f, ref currentStrafeVelocity, 0.5f,5.5f,  Time.fixedDeltaTime);

				// Example: at velocity 50, a multiplier of 1 and 0.02 s ticks, the truck advances
				// 1 unit per tick.
				desiredPosition.z =  _rigidbody.position.z + _velocity * speedMultipler * Time.fixedDeltaTime;		

				// Reduced to -1, 0 or 1: a strafe velocity change above 0.1 in one tick gives a
				// full roll target, and smaller changes give 0.
				strafeVelocityChange = previousStrafeVelocity - currentStrafeVelocity;
				if(strafeVelocityChange > 0.1f)
				{
					strafeVelocityChange = -1.0f;
				}
				else if(strafeVelocityChange < -0.1f)
				{
					strafeVelocityChange = 1.0f;
				}
				else
				{
					strafeVelocityChange = 0.0f;
				}
				previousStrafeVelocity = currentStrafeVelocity;

				return desiredPosition;
		}

		private Quaternion CalculateDesiredRotation ()
		{
				// Work out where we want to rotate this object

				Vector3 desiredRotation = _rigidbody.rotation.eulerAngles;

				// Pitch is zeroed, then slerped toward level at twice fixedDeltaTime per tick.
				desiredRotation.x = 0;

				// Smooth the rotation so it looks a little more natural
				desiredRotation = Quaternion.Slerp(_rigidbody.rotation, Quaternion.Euler(desiredRotation), Time.fixedDeltaTime * 2.0f).eulerAngles;


				// Yaw is overwritten directly from strafe speed: 3 units/s with factor 2.75 gives
				// 2.75 degrees.
				desiredRotation.y = currentStrafeVelocity * yRotationFactor / 3f;

				if (!followNitro)
						smoothedStrafeVelocityChange = Mathf.SmoothDamp(smoothedStrafeVelocityChange, strafeVelocityChange, ref smoothedStrafeVelocityChangeVelocity, 0.5f / strafeSpeed);
				else
						smoothedStrafeVelocityChange = Mathf.SmoothDamp(smoothedStrafeVelocityChange, strafeVelocityChange * 4f, ref smoothedStrafeVelocityChangeVelocity, 0.5f);
				
				// A full step leans up to 3.5 degrees, or up to 14 after the escape starts,
				// because there the target is scaled by 4.
				desiredRotation.z = smoothedStrafeVelocityChange * zRotationFactor;

				return Quaternion.Euler(desiredRotation);
		}

		void OnTriggerEnter (Collider other)
		{
			Dodge(other);
		}
		
		void OnTriggerStay (Collider other)
		{
			Dodge(other);
		}

		void Dodge(Collider col)
		{

				// Sensor triggers and power-ups never cause a dodge.
				if(col.CompareTag("Sensor") || col.gameObject.layer == LayerMask.NameToLayer("PowerUp"))
				return;

				if(col.gameObject.layer == LayerMask.NameToLayer("Car"))
				{
						// Moves left unless already on track 0; ChangeTrack's half-second lock
						// stops OnTriggerStay from switching every frame.
						if (currentTrack != 0)
						{
								ChangeTrack(-1);
						}
						else
						{
								ChangeTrack(1);
						}
				}
		}



			/// <summary>
			/// Raises the collision enter event.
			/// </summary>
			/// <param name="col">Col.</param>
		void OnCollisionEnter (Collision col)
		{
				if (col.gameObject.layer == LayerMask.NameToLayer("PowerUp"))
				{
						ChestBehaviour chest = col.gameObject.GetComponent<ChestBehaviour>();
						// Assumes objects on the PowerUp layer carry a ChestBehaviour.
						chest.DischargeChest();						
				}
		}
}
