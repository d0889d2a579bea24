/*
 * Wraps a shader's material structure parameter and exposes its emissive, diffuse and specular
 * colors, specular level and glossiness as typed properties. The constructor caches the five
 * member parameters first, because every property getter and setter dereferences its cached field.
 */
using RalneVik.Rendering.Enums;
using RalneVik.Rendering.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RalneVik.Rendering.Components.Materials
{
    public class Material : IMaterial
    {
        private EffectParameter _emissiveColor = null;
        /// <summary>
        /// The setter writes straight into the effect parameter and the getter reads it back, so no
        /// copy of the value is kept in this object.
        /// </summary>
        public Vector3 pEmissiveColor { set { _emissiveColor.SetValue(value); } get { return _emissiveColor.GetValueVector3(); } }

        private EffectParameter _diffuseColor = null;
        public Vector3 pDiffuseColor { set { _diffuseColor.SetValue(value); } get { return _diffuseColor.GetValueVector3(); } }

        private EffectParameter _specularColor = null;
        public Vector3 pSpecularColor { set { _specularColor.SetValue(value); } get { return _specularColor.GetValueVector3(); } }

        private EffectParameter _specularLevel = null;
        public float pSpecularLevel { set { _specularLevel.SetValue(value); } get { return _specularLevel.GetValueSingle(); } }

        private EffectParameter _glossiness = null;
        public float pGlossiness { set { _glossiness.SetValue(value); } get { return _glossiness.GetValueSingle(); } }

        public Material(EffectParameter material)
        {
            CacheEffectParams(material);
        }

        /// <summary>
        /// Each member is found by the semantic string attached to it in the shader structure, not
        /// by its variable name, so renaming a shader variable while keeping its semantic still
        /// works.
        /// </summary>
        private void CacheEffectParams(EffectParameter material)
        {
            _emissiveColor = material.StructureMembers.GetParameterBySemantic("Emissive Color");
            _diffuseColor = material.StructureMembers.GetParameterBySemantic("Diffuse Color");
            _specularColor = material.StructureMembers.GetParameterBySemantic("Specular Color");
            _specularLevel = material.StructureMembers.GetParameterBySemantic("Specular Level");
            _glossiness = material.StructureMembers.GetParameterBySemantic("Glossiness");
        }
    }
}
