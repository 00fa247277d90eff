/*
 * Static helpers. One set pins animation curves so they start at time 0, value 0 and end at time
 * 1, value 1 on every axis. The others convert strings to and from Base64 through UTF-8 bytes,
 * with extension-method wrappers.
 */
using UnityEngine;
using System;

namespace PRIDALIN {
    public static class  GeneralExtension{

        public static void CorrectThePRIDALINCurve(this PRIDALINAnimationCurve animCurve) {
            CorrectTheCurve(animCurve.Curve_X);
            CorrectTheCurve(animCurve.Curve_Y);
            CorrectTheCurve(animCurve.Curve_Z);
        }

        public static void CorrectTheCurve(this AnimationCurve curve) {
            // AnimationCurve.keys hands back an array copy, so the edits are made on it and
            // assigned back. With a single key, first and last are the same key, which ends at
            // time 1, value 1. An empty curve makes keys[0] throw.
            Keyframe[] keys = curve.keys;
            keys[0].value = 0f;
            keys[0].time = 0f;
            keys[keys.Length - 1].value = 1f;
            keys[keys.Length - 1].time = 1f;
            curve.keys = keys;
        }

        public static string Base64Encode(string plainText) {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData) {
            // FromBase64String throws FormatException on input that is not valid Base64.
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public static string DecodeBase64String(this string str) {
            return Base64Decode(str);
        }

        public static string EncodeBase64String(this string str) {
            return Base64Encode(str);
        }
    }
}
