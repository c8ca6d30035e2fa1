/*
 * Enumerates common shader texture property names, plus Other for any remaining property.
 */
using UnityEngine;
namespace GARRITIX
{
    [System.Serializable]
    public enum CommonShaderProperties
    {
        _MainTex,
        _BumpMap,
        _Cube,
        _DecalTex,
        _Detail,
        _ParallaxMap,
        Other
    }
}
