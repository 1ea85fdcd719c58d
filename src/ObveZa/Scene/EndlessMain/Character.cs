/*
 * Drives the endless-mode character as a small state machine. Update forwards each frame to the
 * nested action for the current Mode, and that action's Update returns the next Mode. Run, Jump
 * and Slide share CharacterAction, whose Update calls the subclass init delegate on the first
 * frame in a mode and its action delegate on later frames, steps a numbered sprite animation, and
 * flags itself for re-init when the mode changes. A tap on the touch filter starts a jump, and
 * vertical swipe distance steers a slide. A hit from a falling object switches to End and hands
 * the body to physics.
 */
using UnityEngine;
using ObveZa.Basic;
using ObveZa.Scene.Main;

namespace ObveZa.Scene.EndlessMain
{
	public class Character : UnityEngine.MonoBehaviour {
		public enum Mode{
			Run,
			Jump,
			Slide,
			End
		};
		public Mode mode;
		public Run run;
		public Jump jump;
		public Slide slide;
		public Basic.SimpleAnimation simpleAnimation;
		public bool pause = false;
		public float addExplosionPower;
		private void Update(){
			// Run is handled before the switch, so a Jump returned here reaches jump.Update in the
			// same frame, which runs Jump's init at once.
			if(mode == Mode.Run)
			mode = run.Update();
			switch(mode){
			case Mode.Jump:
				mode = jump.Update();
				break;
			case Mode.Slide:
				mode = slide.Update();
				break;
			case Mode.End:
				End();
				break;
			}
		}
		private void End(){
		}
		private void OnCollisionEnter(Collision collision){
			// The tag is compared with the name of Tag.FallingObject; any other collision is
			// ignored.
			if(collision.gameObject.tag != Tag.FallingObject.ToString()) return;
			SoundManager.PlaySE(SoundManager.SE.BallCollision);
			// Once in End, further hits only push the body again.
			if(mode == Mode.End){
				gameObject.rigidbody.AddExplosionForce(addExplosionPower,collision.gameObject.transform.position,collision.gameObject.transform.lossyScale.x*2);
			}
			else{
				mode = Mode.End;
				simpleAnimation.Pause();
				// Turning off kinematic lets the rigidbody react to the explosion; the radius is
				// twice the falling object's x scale, so a scale of 3 gives 6.
				gameObject.rigidbody.isKinematic = false;
				gameObject.rigidbody.AddExplosionForce(addExplosionPower,collision.gameObject.transform.position,collision.gameObject.transform.lossyScale.x*2);
			}
		}
		[System.Serializable]
		public class Run : CharacterAction{
			/// <summary>
			/// Binds the delegates to this class's Init and Action, which hide the base Init; the
			/// base Update reaches them only through init and action.
			/// </summary>
			public Run(){
				init = Init;
				action = Action;
			}
			public void Init(){
				base.Init();
			}
			public Mode Action(){
				// A tap on the touch filter this frame switches to Jump; returning the action's
				// own mode means stay.
				if(TouchDown()) return Mode.Jump;
				return mode;
			}
		}
		[System.Serializable]
		public class Jump : CharacterAction{
			public float initSpeed;
			public Basic.SimpleAnimation jump;
			float time;
			public Jump(){
				init = Init;
				action = Action;
			}
			public void Init(){
				base.Init();
				// Resetting the animation time makes every jump play from its start.
				jump.time = 0;
				JumpStart();
			}
			public Mode Action(){
				if(jump.IsFinish){
					// When the jump animation ends, the local Y rotation toggles between 0 and 180
					// degrees and jump.value is negated, so the next jump uses the opposite sign.
					// The test reads the rotation quaternion's y component, which is 0 at 0
					// degrees.
					if(own.transform.localRotation.y == 0) Basic.Transform.SetLocalEulerAnglesY(own.transform,180);
					else Basic.Transform.SetLocalEulerAnglesY(own.transform,0);
					jump.value *= -1;
					jump.Stop();
					jump.Reset();
					return Mode.Run;
				}
				return mode;
			}
			void JumpStart(){
				SoundManager.PlaySE(SoundManager.SE.Jump);
				jump.Play();
			}
		}
		[System.Serializable]
		public class Slide : CharacterAction{
			public float keepTime;
			float keepTimeCount;
			/// <summary>
			/// The capsule's original shape and its reduced sliding shape, both built once and
			/// reused.
			/// </summary>
			ColliderStatus initCollider,slideCollider;
			CapsuleCollider ownCollider;
			public Slide(){
				init = Init;
				action = Action;
			}
			public void Init(){
				base.Init();
				// Only on first entry: records the original capsule and builds the slide shape
				// with half the center and radius and a height taken from the sprite's x scale.
				if(initCollider == null) {
					ownCollider = own.GetComponent<CapsuleCollider>();
					initCollider = new ColliderStatus();
					initCollider.center = ownCollider.center;
					initCollider.radius = ownCollider.radius;
					initCollider.height = ownCollider.height;
					initCollider.direction = ownCollider.direction;

					slideCollider = new ColliderStatus();
					slideCollider.center = ownCollider.center * 0.5f;
					slideCollider.radius = ownCollider.radius * 0.5f;
					slideCollider.height = characterSprite.gameObject.transform.localScale.x;
					slideCollider.direction = ownCollider.direction;
				}
				ownCollider.center = slideCollider.center;
				ownCollider.radius = slideCollider.radius;
				ownCollider.height = slideCollider.height;
				ownCollider.direction = slideCollider.direction;
				keepTimeCount = 0;
			}
			public Mode Action(){
				// The slide lasts keepTime seconds; with keepTime 0.5 at 60 fps it ends after
				// about 30 frames.
				keepTimeCount += Time.deltaTime;
				if(keepTimeCount >= keepTime){
					keepTimeCount = 0;
					Finish();
					return Mode.Run;
				}
				// An upward swipe ends the slide into Jump. A downward swipe resets the timer, so
				// holding a downward drag keeps sliding.
				if(moveDirection > 0){
					Finish();
					return Mode.Jump;
				}
				if(moveDirection < 0) keepTimeCount = 0;
				return mode;
			}
			void Finish(){
				// Restores the original capsule so the next Run uses the full collider.
				base.Finish();
				ownCollider.center = initCollider.center;
				ownCollider.radius = initCollider.radius;
				ownCollider.height = initCollider.height;
				ownCollider.direction = initCollider.direction;
			}
		}
		[System.Serializable]
		public class CharacterAction{
			public UnityEngine.GameObject own;
			public Mode mode;
			public UISprite characterSprite;
			public float animationSpeed;
			int animationIndex;
			public Camera centerCamera;
			public Collider touchFilter;
			float animationSpeedCounter;
			public bool roopAnimation = true;
			public bool isAnimation = true;
			Mode updateMode;
			protected System.Action init;
			protected System.Func<Mode> action;
			protected float moveDirection;
			/// <summary>
			/// isInit makes Update call init on the next frame; Finish sets it again when the mode
			/// changes.
			/// </summary>
			protected bool isInit = true;
			bool isInitSet = true;
			Vector3 upPosition,downPosition;
			RaycastHit hit;
			/// <summary>
			/// Inspector values of the two flags, cached on the first Init.
			/// </summary>
			bool _roopAnimation,_isAnimation;
			/// <summary>
			/// The first call caches roopAnimation and isAnimation. Later calls restore them,
			/// because Animation clears isAnimation at the end of a non-looping sequence. The frame
			/// starts at 1, so for Jump the sprite name is built from "jump" and "01".
			/// </summary>
			protected void Init(){
				if(isInitSet){
					isInitSet = false;
					_roopAnimation = roopAnimation;
					_isAnimation = isAnimation;
				}
				roopAnimation = _roopAnimation;
				isAnimation = _isAnimation;
				animationIndex = 1;
				animationSpeedCounter = 0;
				characterSprite.spriteName = String.Append(new string[]{mode.ToString().ToLower(),animationIndex.ToString("D2")});
			}
			public Mode Update(){
				// The swipe is read every frame before init or action, so both see the current
				// offset.
				moveDirection = TouchMoveDirection().y;
				if(isInit){
					//振る舞いの初期化
					if(init != null) init();
					isInit = false;
					updateMode = mode;
				}
				else{
					//振る舞いの更新
					if(action != null) updateMode = action();
				}
				Animation();
				// A changed mode flags re-init, so this action starts fresh the next time it is
				// entered.
				if(updateMode != mode)Finish();
				return updateMode;
			}
			/// <summary>
			/// Every animationSpeed seconds it advances the frame, probing up to five following
			/// indices so gaps in numbering are skipped. For example, from 2 with only 04 present,
			/// 03 is missed and 04 is shown. If none of the five exists, a non-looping animation
			/// stops and a looping one returns to frame 1.
			/// </summary>
			protected void Animation(){
				if(!isAnimation) return;
				animationSpeedCounter += Time.deltaTime;
				if(animationSpeedCounter >= animationSpeed){
					animationSpeedCounter = 0;
					UIAtlas.Sprite sprite = null;
					string name = string.Empty;
					for(int i=0;i<5;i++){
						animationIndex++;
						name = String.Append(new string[]{mode.ToString().ToLower(),animationIndex.ToString("D2")});
						sprite = characterSprite.atlas.GetSprite(name);
						if(sprite != null){
							characterSprite.spriteName = name;
							break;
						}
					}
					if(sprite == null){
						if(!roopAnimation){
							isAnimation = false;
							return;
						}
						animationIndex = 1;
						characterSprite.spriteName = String.Append(new string[]{mode.ToString().ToLower(),animationIndex.ToString("D2")});
					}
				}
			}
			public Vector3 GetScreenPosition(){
				if(Input.touchCount > 0) return Input.touches[0].position;
				return Vector3.zero;
			}
			/// <summary>
			/// Returns the first touch's offset from where it began. The Began frame gives zero,
			/// and Ended uses the release point. A touch down at y 100 and now at 160 gives y 60.
			/// With no touch it returns zero.
			/// </summary>
			public Vector3 TouchMoveDirection(){
				if(Input.touchCount > 0){
					if(Input.touches[0].phase == TouchPhase.Began) downPosition = Input.touches[0].position;
					else if(Input.touches[0].phase == TouchPhase.Ended){
						upPosition = Input.touches[0].position;
						return upPosition - downPosition;
					}
					return (Vector3)Input.touches[0].position - downPosition;
				}
				return Vector3.zero;
			}
			/// <summary>
			/// True only on the first touch's Began frame, and only if a ray from centerCamera hits
			/// the touchFilter object first.
			/// </summary>
			public bool TouchDown(){
				if(Input.touchCount == 0 || Input.touches[0].phase != TouchPhase.Began) return false;
				if(Physics.Raycast(centerCamera.ScreenPointToRay(Input.touches[0].position), out hit) == false || hit.collider.gameObject != touchFilter.gameObject) return false;
				return true;
			}
			/// <summary>
			/// Only flags re-init; Slide adds the collider restore.
			/// </summary>
			protected void Finish(){
				isInit = true;
			}
			public class ColliderStatus{
				public Vector3 center;
				public float radius;
				public float height;
				public int direction;
			}
		}
	}
}
