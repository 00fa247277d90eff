using UnityEngine;
using System.Collections.Generic;

namespace PRIDALIN {

    [System.Serializable]
    public class PRIDALINAnimationCurve {
        public AnimationCurve Curve_X;
        public AnimationCurve Curve_Y;
        public AnimationCurve Curve_Z;

        public PRIDALINAnimationCurve() {
            Keyframe[] keys = new Keyframe[2];
            keys[0] = new Keyframe(0f, 0f);
            keys[1] = new Keyframe(1f, 1f);
            Curve_X = new AnimationCurve(keys);
            Curve_Y = new AnimationCurve(keys);
            Curve_Z = new AnimationCurve(keys);

        }

        public PRIDALINAnimationCurve(AnimationCurve curve) {
            Curve_X = curve;
            Curve_Y = curve;
            Curve_Z = curve;
            this.CorrectThePRIDALINCurve();
        }

    }

    public static class Animation2D {

        // Exposed Customize Animation Type
        public enum AnimationType {
            LERP,
            SLERP,
            MOVETOWARDS,
            CURVE
        }

        public enum AnimationMode {
            Position,
            LocalPosition,
            EulerAngles,
            LocalEulerAngles,
            LocalScale
           
        }

        // This is Dictionary which stores All Pre defined Curves
        // One Common concept
        // Just Curves defining the animation Speed
        private static Dictionary<string, PRIDALINAnimationCurve> predefinedCurves = new Dictionary<string, PRIDALINAnimationCurve>();

        public static PRIDALINAnimationCurve GetPRIDALINAnimationCurveOfName(string nameOfAnimation) {
            return predefinedCurves[nameOfAnimation];
        }

        private static void Init() {
        }

        #region InstanceBaseLogic

        private static bool tweenControllerPoolInitiated = false;
        private static List<TweenController> pool = new List<TweenController>();

        /* Tween_Controller Pool Manager
         */

        private static List<TweenController> activeAnimationsTweens = new List<TweenController>();
        private static int Counter = 0;

        private static TweenController CreateNew() {
            Counter++;
            GameObject tweengo = new GameObject("TweenController_" + Counter.ToString());
            PRIDALINHandling.MakeChildOfPRIDALIN(tweengo.transform);
            Object.DontDestroyOnLoad(tweengo);
            return tweengo.AddComponent<TweenController>();
        }

        /* Get TweenController from Pool
         * If Pool Exhausted Then Create new and add it to the pool to be used Next time
         */

        private static TweenController GetFromPool() {
            if (pool.Count > 0) {
                TweenController tc = pool[0];
                pool.RemoveAt(0);
                return tc;
            } else {
                return CreateNew();
            }
        }
        /// <summary>
        /// This function can be used to stop and remove any animation you want 
        /// to stop while running..  
        /// </summary>
        public static void StopAndRemoveAllAnimations(this Transform transform) {
            for (int i = activeAnimationsTweens.Count - 1; i >= 0; i--) {
                if (activeAnimationsTweens[i].objTransform == transform) {
                    DeactivateAndAddToPool(activeAnimationsTweens[i]);
                }
            }
        }

        /* Add the ControllerObject to a list of Object which are not been use
         * This TweenController can be reused
         * so when a new tween request come this should be used
         */

        public static void DeactivateAndAddToPool(this TweenController tweenCntrlr) {
            if (pool.Contains(tweenCntrlr)) { //Check if already in Pool
                return; //just return
            }
            tweenCntrlr.enabled = false;
            pool.Add(tweenCntrlr);
            tweenCntrlr.CancelInvoke("InitAnimationDelay");

            activeAnimationsTweens.Remove(tweenCntrlr);
        }

        private static void CheckIfTweenControllerInitated_IfNotThenInitiate(int size) {
            if (!tweenControllerPoolInitiated) {
                tweenControllerPoolInitiated = true;
                for (int i = 0; i < size; i++) {
                    DeactivateAndAddToPool(CreateNew());
                }
                Animation2D.Init();
            }
        }

        /* How Many Tweens you would like to cache in ?
         * Specify carefully
         */
        public static void CacheAnimation2D(int size) {
            if (size > 30) {
                size = 30;
            }
            CheckIfTweenControllerInitated_IfNotThenInitiate(size);
        }


        private static void ActivateTweenController(this TweenController tweenCntrl, Transform objTransform, Vector3 to, AnimationMode animationMode,
            bool repeat, float delay, float timeLength, PRIDALINAnimationCurve pridalinAnimationCurve, Vector3 DeviationOfEachCoordinate) {

            tweenCntrl.objTransform = objTransform;
            tweenCntrl.To = to;
            tweenCntrl.animationMode = animationMode;
            tweenCntrl.Repeat = repeat;
            tweenCntrl.Delay = delay;
            tweenCntrl.timeLength = timeLength;
            tweenCntrl.pridalinAnimationCurve = pridalinAnimationCurve;
            tweenCntrl.DeviationOfEachCoordinate = DeviationOfEachCoordinate;
            tweenCntrl.InitAnimation();

        }
        #endregion

        #region ExtensionFunction
        
        // When LerpType is Curve
        public static void DoAnimate(this Transform myTransform, Vector3 to, AnimationMode animationMode,
            bool repeat, float delay, PRIDALINAnimationCurve pridalinAnimCurve, float LengthOfAnimation, Vector3 DeviationOfEachCoordinate) {
            TweenController tween_Controller = GetFromPool();
            activeAnimationsTweens.Add(tween_Controller);
            tween_Controller.ActivateTweenController(myTransform, to, animationMode, repeat, delay, LengthOfAnimation, pridalinAnimCurve, DeviationOfEachCoordinate);
        }
        #endregion
    }
}
