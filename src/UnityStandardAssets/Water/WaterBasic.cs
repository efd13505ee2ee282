/*
 * Scrolls the water each frame, including in edit mode, by writing _WaveOffset on the shared
 * material, which every renderer using that material sees.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        private void Update()
        {
            var rend = GetComponent<Renderer>();
            if (!rend)
                return;
            var mat = rend.sharedMaterial;
            if (!mat)
                return;

            var v = mat.GetVector("WaveSpeed");
            var scale = mat.GetFloat("_WaveScale");
            var t = (Time.time / 20.0f);
            var offsetVector4 = v * (t * scale);
            // For example, with WaveSpeed.x at 2, _WaveScale at 0.5 and a time of 50, t is 2.5,
            // the product is 2.5 and Repeat wraps it to 0.5.
            var offset = new Vector4(Mathf.Repeat(offsetVector4.x, 1.0f), Mathf.Repeat(offsetVector4.y, 1.0f),
                Mathf.Repeat(offsetVector4.z, 1.0f), Mathf.Repeat(offsetVector4.w, 1.0f));
            mat.SetVector("_WaveOffset", offset);
        }
    }
}
