/*
 * Drives one pooled tween on a transform's position, local position, Euler angles or local scale.
 * Animation2D fills the public fields and calls InitAnimation, which disables the component and
 * schedules InitAnimationDelay after Delay seconds. That method captures the start value, converts
 * angles to signed form, computes the per-axis step and enables the component so Update runs.
 * Update turns elapsed time into a pass fraction, evaluates each axis curve scaled by
 * DeviationOfEachCoordinate and writes the result back. At the end of a pass it snaps to To, then
 * either ping-pongs when Repeat is set or returns itself to the pool.
 */
using UnityEngine;
using PRIDALIN.Animation;

namespace PRIDALIN {
    /// <summary>
    /// <para>
    /// TweenController Class
    /// Interpolates a Vector3 value of a transform over time along an animation curve
    /// (Position, Local Position, Rotations and Scale of Objects)
    /// This class can be used as a standalone class if required. it is self sufficient class
    /// </para>
    /// </summary>
    public class TweenController : MonoBehaviour {

        /// <summary>
        /// This is the target object. If it is destroyed, InitAnimationDelay and Update both hand
        /// this controller back to the pool.
        /// </summary>
        [HideInInspector]
        public Transform objTransform;

        /// <summary>
        /// This is the end value. For angle modes InitAnimationDelay rewrites it to signed degrees,
        /// and with Repeat, Update swaps it between the start value and the original target on each
        /// pass.
        /// </summary>
        [HideInInspector]
        public Vector3 To;

        [HideInInspector]
        public Animation2D.AnimationMode animationMode;

        [HideInInspector]
        public bool Repeat;

        [HideInInspector]
        public float Delay;

        /// <summary>
        /// This is the length in seconds of one pass. InitAnimation stores its reciprocal so that
        /// Update can multiply instead of divide.
        /// </summary>
        [HideInInspector]
        public float timeLength;

        /// <summary>
        /// This is a per-axis multiplier on the curve output. A value of 1 on an axis reaches To
        /// exactly, and 0 keeps that axis at its start value.
        /// </summary>
        [HideInInspector]
        public Vector3 DeviationOfEachCoordinate;

        /// <summary>
        /// The caller supplies this curve set. InitAnimation copies the reference into
        /// _pridalinAnimationCurve, which is what Update reads.
        /// </summary>
        [HideInInspector]
        public PRIDALINAnimationCurve pridalinAnimationCurve = null;

        // a temp store of pridalinAnimationCurve
        private PRIDALINAnimationCurve _pridalinAnimationCurve = null;

        /// <summary>
        /// This is the value captured when the delay ends. A repeating tween returns here on its
        /// reverse pass.
        /// </summary>
        private Vector3 StartPosition;
        /// <summary>
        /// Holds the total per-axis change for the current pass, computed as target minus base.
        /// </summary>
        private Vector3 animationStepXYZ = Vector3.zero;

        /// <summary>
        /// Keeps the original target so that a repeat can restore To after the reverse pass.
        /// </summary>
        private Vector3 ActualTo;

        private bool isAnimationGoingReverse = false;

        /// <summary>
        /// Counts completed passes. Elapsed passes minus Loops gives the time within the current
        /// pass.
        /// </summary>
        private float Loops = 0f;

        /// <summary>
        /// Readymade SpeedCurve that can be used for animation of any type
        /// </summary>
        /// <param name="curve"> AnimationCurve</param>
        /// <returns></returns>
        public AnimationCurve SpeedCurve(AnimationCurve curve, float deviation) {
            // Copies the keys and multiplies the values of the interior keys only, by deviation.
            // For example, keys (0,0),(0.5,0.4),(1,1) with deviation 2 give a middle key of
            // (0.5,0.8).
            AnimationCurve newCurve = new AnimationCurve();

            Keyframe[] tempKeys = curve.keys;
            int totalKeys = tempKeys.Length;
            Keyframe[] keys = new Keyframe[totalKeys];
            for (int i = 0; i < totalKeys; i++) {
                keys[i] = tempKeys[i];
                if (i >= 1 && i < totalKeys - 1) {
                    keys[i].value = tempKeys[i].value * deviation;
                }
            }
            newCurve.keys = keys;
            return newCurve;
        }

        /*
         * This can be called from any class any time
         * To initilized animation settings
         */
        public void InitAnimation() {
            // Disabling stops Update until InitAnimationDelay re-enables the component, so a
            // reused controller does not keep advancing its earlier tween during the delay.
            enabled = false;
            if(_pridalinAnimationCurve == null) {
                _pridalinAnimationCurve = new PRIDALINAnimationCurve();
            }
            _pridalinAnimationCurve = pridalinAnimationCurve;
            Inverse_timeLength = 1 / timeLength;
            // Invoked by name. Animation2D cancels this same name when it pools the controller.
            Invoke("InitAnimationDelay", Delay);
        }

        void FindAnimationStep(Vector3 _from, Vector3 _to) {
            // Sets from as both the running value and the base of the pass. For example, from
            // (1,2,0) to (4,0,0) gives a step of (3,-2,0).
            ActualFrom = _from;
            _TheStartPos = ActualFrom;

            animationStepXYZ.x = _to.x - _from.x;
            animationStepXYZ.y = _to.y - _from.y;
            animationStepXYZ.z = _to.z - _from.z;
        }

        float ToSignedAngle(float angle) {
            // Moves angles above 180.9 into negative degrees, so 350 becomes -10. Then a tween
            // from 350 to 10 steps +20 rather than -340.
            if (angle > 180.9f) {
                angle = angle - 360f;
            }
            return angle;
        }

        Vector3 ToSignedAngles(Vector3 angles) {
            angles.x = ToSignedAngle(angles.x);
            angles.y = ToSignedAngle(angles.y);
            angles.z = ToSignedAngle(angles.z);
            return angles;
        }

        /*
         * when Delay is there for Tween Animation
         */

        void InitAnimationDelay() {
            // The target was destroyed during the delay, so the controller is pooled without
            // starting.
            if (!objTransform) {
                Animation2D.DeactivateAndAddToPool(this);
                return;
            }
            // The start value is read now, so the tween starts from wherever the object is when
            // the delay ends.
            Vector3 from = Vector3.zero;
            Loops = 0;
            isAnimationGoingReverse = false;
            switch (animationMode) {
                case Animation2D.AnimationMode.EulerAngles:
                    from = ToSignedAngles(objTransform.eulerAngles);
                break;
                case Animation2D.AnimationMode.LocalEulerAngles:
                    from = ToSignedAngles(objTransform.localEulerAngles);
                break;
                case Animation2D.AnimationMode.Position:
                    from = objTransform.position;
                break;
                case Animation2D.AnimationMode.LocalPosition:
                    from = objTransform.localPosition;
                break;
                case Animation2D.AnimationMode.LocalScale:
                    from = objTransform.localScale;
                break;
            }
            // The target angles are converted as well, so both ends of an angle tween share the
            // same signed range.
            switch (animationMode) {
                case Animation2D.AnimationMode.EulerAngles:
                case Animation2D.AnimationMode.LocalEulerAngles:
                    To = ToSignedAngles(To);
                    break;
            }

            StartPosition = from;
            ActualTo = To;

            FindAnimationStep(from, To);
            enabled = true;
            // Elapsed time is counted from this point, after the delay.
            timeAnimationStarted = Time.time;

        }

        public void ActivateCollider() {
            if (objTransform.GetComponent<Collider>() != null) {
                if (!objTransform.GetComponent<Collider>().enabled) {
                    objTransform.GetComponent<Collider>().enabled = true;
                }
            }
        }
        /*
         * once active then start animation from here
         * Animation Happen in Update Work through this function in real
         */

        private float Inverse_timeLength = 0;

        private float timeAnimationStarted;


        private Vector3 _TheStartPos;

        private Vector3 ActualFrom;

        private void Update() {
            if (!objTransform) {
                Animation2D.DeactivateAndAddToPool(this);
                return;
            }
            Vector3 currentPosition = Vector3.zero;
            switch (animationMode) {
                case Animation2D.AnimationMode.EulerAngles:
                    currentPosition = ToSignedAngles(objTransform.eulerAngles);
                break;
                case Animation2D.AnimationMode.LocalEulerAngles:
                    currentPosition = ToSignedAngles(objTransform.localEulerAngles);
                break;
                case Animation2D.AnimationMode.Position: 
                    currentPosition = objTransform.position;
                break;
                case Animation2D.AnimationMode.LocalPosition: 
                    currentPosition = objTransform.localPosition;
                break;
                case Animation2D.AnimationMode.LocalScale:
                    currentPosition = objTransform.localScale;
                break;
            }
            // Gives the passes elapsed. For example, timeLength 2 with 3 seconds since the start
            // gives 1.5.
            float noOfTimesPassed = (Time.time - timeAnimationStarted) * Inverse_timeLength;
            
            // Past the end of the current pass, the value is snapped exactly to To before the
            // tween reverses or finishes.
            if (noOfTimesPassed - Loops > 1f) {
                switch (animationMode) {
                    case Animation2D.AnimationMode.EulerAngles:
                    objTransform.eulerAngles = To;
                    break;
                        case Animation2D.AnimationMode.LocalEulerAngles:
                    objTransform.localEulerAngles = To;
                    break;
                        case Animation2D.AnimationMode.Position:
                    objTransform.position = To;
                    break;
                        case Animation2D.AnimationMode.LocalPosition:
                    objTransform.localPosition = To;
                    break;
                        case Animation2D.AnimationMode.LocalScale:
                    objTransform.localScale = To;
                    break;
                }
                // Repeat ping-pongs the tween. Loops counts the pass, To alternates between
                // StartPosition and ActualTo, and the step is recomputed from ActualFrom, the last
                // value the curve produced.
                if (Repeat) {
                    Loops++;
                    if (!isAnimationGoingReverse) {
                        isAnimationGoingReverse = true;
                            To = StartPosition;
                    }
                    else {
                        isAnimationGoingReverse = false;
                        To = ActualTo;
                    }
                    FindAnimationStep(ActualFrom, To);
                }
                else {
                    // A tween without Repeat is done here. Pooling disables the component, which
                    // stops Update.
                    Animation2D.DeactivateAndAddToPool(this);
                    return;
                }
            }

            /*
               Each animation runs over a normalized time between 0f and 1f,
               so the curve is evaluated directly with the elapsed fraction.
            */
            float evaluateTime = noOfTimesPassed - Loops;


            // Each axis uses its own curve. For example, base 0, step 10, curve value 0.5 and
            // deviation 1 give 5, and ActualFrom tracks this running value.
            if (_pridalinAnimationCurve != null) {

                ActualFrom.x = currentPosition.x = _TheStartPos.x + animationStepXYZ.x * _pridalinAnimationCurve.Curve_X.Evaluate(evaluateTime) * DeviationOfEachCoordinate.x;
                ActualFrom.y = currentPosition.y = _TheStartPos.y + animationStepXYZ.y * _pridalinAnimationCurve.Curve_Y.Evaluate(evaluateTime) * DeviationOfEachCoordinate.y;
                ActualFrom.z = currentPosition.z = _TheStartPos.z + animationStepXYZ.z * _pridalinAnimationCurve.Curve_Z.Evaluate(evaluateTime)    * DeviationOfEachCoordinate.z;
            }
            else {
                // Without a curve nothing can be evaluated, so the name is logged and the
                // controller is pooled.
                print("Animation Curve : _pridalinAnimationCurve is null at " + objTransform.name);
                Animation2D.DeactivateAndAddToPool(this);
                return ;
            }

            //Course Correction
   
            switch (animationMode) {
                // The value is written back in the same space it was read from for this mode.
                case Animation2D.AnimationMode.EulerAngles:
                    objTransform.eulerAngles = currentPosition;
                break; 
                    case Animation2D.AnimationMode.LocalEulerAngles:
                    objTransform.localEulerAngles = currentPosition;
                break;
                    case Animation2D.AnimationMode.Position:
                    objTransform.position = currentPosition;
                break;
                    case Animation2D.AnimationMode.LocalPosition:
                    objTransform.localPosition = currentPosition;
                break; 
                    case Animation2D.AnimationMode.LocalScale:
                    objTransform.localScale = currentPosition;
                break;
            }
        }
        
    }
}
