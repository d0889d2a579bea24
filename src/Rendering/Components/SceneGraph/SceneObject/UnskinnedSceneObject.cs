/*
 * Wraps a single asset-bank model and precomputes its absolute bone transforms. It replaces the
 * BasicEffect on each material-bearing mesh part with the material's shader. LoadObject stores the
 * per-frame world matrix. Render combines that matrix with each mesh's parent bone transform, sets
 * the camera matrices and the diffuse texture, and draws the meshes that have a material. Input
 * naming more than one model throws, and so does rendering in any mode other than SOLID, or a mesh
 * with more than one effect.
 */
using System.Collections.Generic;
using LiX;
using System.Linq;
using RalneVik.Assets.Containers.Rendering.Textures;
using RalneVik.ExtendedFramework.Components.Rendering.Enums;
using RalneVik.ExtendedFramework.Components.Rendering.Materials;
using RalneVik.Rendering.Managers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using RalneVik.Rendering.Components.SceneGraph.SceneObject;
using System;

namespace RalneVik.Rendering.Components.SceneGraph.SceneObject
{
    public class UnskinnedSceneObject : SceneObject
    {
        protected Model _model = null;
        protected LarvaMaterial[] _larvaMaterials = null;
        protected TextureReferences[] _textureReferences = null;
        protected Matrix[] _boneTransforms = null;

        public UnskinnedSceneObject(Dictionary<string, Dictionary<string, LarvaMaterialData>> larvaSubMeshMtlData)
        {
            // Only one outer key is supported. An empty dictionary passes this check but makes
            // First() throw InvalidOperationException.
            if (larvaSubMeshMtlData.Keys.Count > 1)
            {
                throw new NotImplementedException();
            }

            string name = larvaSubMeshMtlData.Keys.First();
            _model = RenderingSceneGraphManager.pAssetManagerHandle.GetModelContainerFromAssetBank(name).pModel;
            _boneTransforms = new Matrix[_model.Bones.Count];
            // Absolute bone transforms are computed once here, so Render always uses the model's
            // pose as loaded.
            _model.CopyAbsoluteBoneTransformsTo(_boneTransforms);

            // Both arrays run parallel to the model's meshes by index. A null material marks a
            // mesh that Render skips.
            _larvaMaterials = new LarvaMaterial[_model.Meshes.Count];
            _textureReferences = new TextureReferences[_model.Meshes.Count];

            ModelMesh _mesh = null;
            string _shaderName = "";
            Effect _effect = null;

            for (int i = 0; i < _model.Meshes.Count; i++)
            {
                _mesh = _model.Meshes[i];
                _larvaMaterials[i] = null;
                _textureReferences[i] = null;

                // Meshes whose names are absent from the inner dictionary keep a null material and
                // are never drawn.
                if (larvaSubMeshMtlData[name].ContainsKey(_mesh.Name))
                {
                    _larvaMaterials[i] = RenderingSceneGraphManager.pAssetManagerHandle.GetLarvaMaterialContainerFromAssetBank(larvaSubMeshMtlData[name][_mesh.Name].GetLarvaMaterialName()).pLarvaMaterial;

                    _textureReferences[i] = new TextureReferences();
                    Dictionary<string, string> textureContainers = larvaSubMeshMtlData[name][_mesh.Name].GetTextureContainerNames();

                    for (int j = 0; j < textureContainers.Count; j++)
                    {
                        TextureReferenceType textureType = TextureReferenceTypeName.GetTextureContainerType(textureContainers.Keys.ElementAt(j));
                        TextureContainer textureContainer = RenderingSceneGraphManager.pAssetManagerHandle.GetTextureContainerFromAssetBank(textureContainers.Values.ElementAt(j));
                        _textureReferences[i][textureType] = textureContainer.pTexture;
                    }

                    _shaderName = (string)_larvaMaterials[i]["SHADER_NAME"];
                    _effect = RenderingSceneGraphManager.pAssetManagerHandle.GetEffectContainerFromAssetBank(_shaderName).pEffect;

                    for (int j = 0; j < _mesh.MeshParts.Count; j++)
                    {
                        ModelMeshPart _meshPart = _mesh.MeshParts[j];

                        // Only BasicEffect parts are replaced. Every replaced part, across all
                        // meshes using this shader, shares one effect instance, which is why
                        // Render sets parameters immediately before each mesh's draw.
                        if (_meshPart.Effect is BasicEffect)
                        {
                            BasicEffect oldEffect = (BasicEffect)_meshPart.Effect;
                            _meshPart.Effect = _effect;
                            // The old effect is disposed only after the part has been pointed at
                            // the new one, so the part never holds a disposed effect.
                            oldEffect.Dispose();
                        }
                    }
                }
            }
        }

        public override void Render(GameTime gameTime, RENDER_MODE renderMode, PresentationData presentationData)
        {
            switch (renderMode)
            {
                // Regular Rendering Mode
                case RENDER_MODE.SOLID:
                    for (int i = 0; i < _model.Meshes.Count; i++)
                    {
                        ModelMesh _mesh = _model.Meshes[i];

                        if (_larvaMaterials[i] != null)
                        {
                            if (_mesh.Effects.Count > 1)
                            {
                                throw new NotImplementedException();
                            }

                            // World applies the mesh's parent bone transform first and then the
                            // object's world, in row-vector order.
                            Effect _effect = _mesh.Effects[0];

                            // Set effect parameters.
                            _effect.Parameters["World"].SetValue(_boneTransforms[_mesh.ParentBone.Index] * _world);
                            _effect.Parameters["View"].SetValue(presentationData.cameraViewMatrix);
                            _effect.Parameters["Projection"].SetValue(presentationData.cameraProjectionMatrix);
                            _effect.Parameters["DiffuseTexture"].SetValue(_textureReferences[i][TextureReferenceType.DIFFUSE]);

                            // The technique name is fixed for every material.
                            _effect.CurrentTechnique = _effect.Techniques["HiveShader"];

                            // Draw uses the parts' effect, which is the one just configured.
                            _mesh.Draw();
                        }
                    }
                    break;
                default:
                    // Unlike the skinned object, any mode other than SOLID throws here.
                    throw new NotImplementedException();
            }
        }

        public override void LoadObject(RenderData renderData)
        {
            // Only the world matrix is taken. A non-unskinned entry makes this cast throw
            // InvalidCastException.
            HiveUnskinnedRenderData unskinnedRenderData = (HiveUnskinnedRenderData)renderData;
            _world = unskinnedRenderData.pWorldMatrix;
        }
    }
}
