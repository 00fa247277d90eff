/*
 * Moves a transform's localPosition smoothly using coroutines. Animate starts a coroutine that
 * snaps the transform to From and waits delay seconds. Each frame it then lerps a Speed*deltaTime
 * fraction of the remaining gap toward To, until every axis is within 0.01, and finally snaps onto
 * To.
 */
using UnityEngine;
using System.Collections;
namespace PRIDALIN.Animation{
    /// <summary>
    /// Smooth animation of an object's local position from one point to another.
    /// </summary>

    public class PRIDALINSmoothAnimation : PRIDALINSingleton<PRIDALINSmoothAnimation> {



        public void Start() {
            PRIDALINHandling.MakeChildOfPRIDALIN(transform);
        }

        /*
           * Linear Based Animation System
           * Works on Linear Interpolation
           */
        public void Animate(Transform t, Vector3 From, Vector3 To, float Speed, float delay) {
            StartCoroutine(AnimateActual(t, From, To, Speed,delay));
        }

        private IEnumerator AnimateActual(Transform t, Vector3 From, Vector3 To, float Speed, float delay) {
            t.localPosition = From;
            yield return new WaitForSeconds(delay);
            do {
                // The step is a fraction of the remaining gap, so motion slows near To. For
                // example, Speed 5 at 60 fps closes about 8% of the gap each frame.
                t.localPosition = Vector3.Lerp(t.localPosition, To, Speed * Time.deltaTime);
                yield return new WaitForEndOfFrame();
            } while (!isApproxEqual(t.localPosition, To, 0.01f));

            // The loop can stop up to 0.01 short on each axis, so this places the transform
            // exactly on To.
            t.localPosition = To;
        }

        private bool isApproxEqual(Vector3 v1, Vector3 v2, float error) {
            Vector3 diff = v1 - v2;
            if (Mathf.Abs(diff.x) > error || Mathf.Abs(diff.y) > error || Mathf.Abs(diff.z) > error) { return false; }
            return true;
        }
    }

        
}
