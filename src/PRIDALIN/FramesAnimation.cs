/*
 * Swaps a renderer's main texture through an array of textures as a frame animation, timing each
 * step with Unity's Invoke rather than with Update. StartAnimation, PauseAnimation,
 * ResumeAnimation and StopAnimation each act only in certain values of currentAnimationState. Each
 * scheduled AnimationProcess call shows one texture and schedules the next.
 */
using UnityEngine;

namespace PRIDALIN
{
		public class FramesAnimation : MonoBehaviour
		{
				public enum AnimationState
				{
						NONE,
						PLAYING,
						PAUSED
				}
		
				public Texture2D[] textureArray;
				public Renderer rendererDelegate;
		
				public bool doLoopAnimation;
				public bool useSharedMaterial = true;
			
				[HideInInspector]
				public AnimationState currentAnimationState;
		
				private float idealFrameDuration = 1f / 24f;
				private int indexOfTexture;
				private float delayBetweenFrames;
		
				public float SpeedMultiplier = 1f; // default the value is 1
				public float delayBetweenLoop;
				
				/// <summary>
				/// Invoked by name, so renaming this method breaks every call. Example: with 3
				/// textures, looping on and delayBetweenLoop 0.5, the step after the third texture
				/// comes 1/24 + 0.5 ≈ 0.54 s later. Without looping the chain ends while the state
				/// stays PLAYING, so StopAnimation must run before StartAnimation can replay.
				/// </summary>
				private void AnimationProcess ()
				{
						SetTextureOfIndex ();
			
						indexOfTexture ++;
				
						if (indexOfTexture == textureArray.Length) {
								//reset
								indexOfTexture = 0;
					
								if (doLoopAnimation) {
										Invoke ("AnimationProcess", delayBetweenFrames + delayBetweenLoop);
								}
					
						} else {
								Invoke ("AnimationProcess", delayBetweenFrames);
						}
				}
		
				public void StartAnimation ()
				{
						if (currentAnimationState == AnimationState.NONE) {
								// Shows texture 0 at once; the first scheduled step sets texture 0
								// again before it advances.
								RevertToInitialState ();
								// One step per frame at 24 frames a second. Example: SpeedMultiplier
								// 1 gives 1/24 s per step; a multiplier of 2 halves it.
								delayBetweenFrames = idealFrameDuration / SpeedMultiplier;
								currentAnimationState = AnimationState.PLAYING;
								Invoke ("AnimationProcess", delayBetweenFrames);
						}
				}
		
				public void PauseAnimation ()
				{
						if (currentAnimationState == AnimationState.PLAYING) {
								// The index is kept, so ResumeAnimation goes on from the next
								// texture with the delay worked out at start.
								CancelInvoke ("AnimationProcess");
								currentAnimationState = AnimationState.PAUSED;
						}
				}
		
				public void ResumeAnimation ()
				{
						if (currentAnimationState == AnimationState.PAUSED && !IsInvoking ("AnimationProcess")) {
								Invoke ("AnimationProcess", delayBetweenFrames);
								currentAnimationState = AnimationState.PLAYING;
						}
				}
		
				public void StopAnimation ()
				{
						if (currentAnimationState != AnimationState.NONE) {
								CancelInvoke ("AnimationProcess");
								currentAnimationState = AnimationState.NONE;
						}
				}
		
				public void RevertToInitialState ()
				{
						indexOfTexture = 0;
						SetTextureOfIndex ();
				}
		
				private void SetTextureOfIndex ()
				{
						// Setting sharedMaterial changes every renderer that uses that material,
						// while material gives this renderer its own copy.
						if (useSharedMaterial) {
								rendererDelegate.sharedMaterial.mainTexture = textureArray [indexOfTexture];
						} else {
								rendererDelegate.material.mainTexture = textureArray [indexOfTexture];
						}
				}
		}
}
