/*
 * Assembles one skinned model from named submeshes taken from several asset-bank models. It pairs
 * each mesh with a material and its textures, and gives every mesh part its own clone of the
 * material's shader. LoadObject copies a world matrix and bone transforms from per-frame render
 * data. Render then pushes those into each part's effect and draws the meshes that have a
 * material. The constructor reads the static asset manager handle on the scene graph manager, and
 * the skeleton's bone count fixes how many skin transforms LoadObject copies.
 */
using System.Collections.Generic;
using LiX;
using System.Linq;
using RalneVik.Rendering.Managers;
using RalneVik.ExtendedFramework.Components.Rendering.Enums;
using RalneVik.ExtendedFramework.Components.Rendering.Materials;
using RalneVik.ExtendedFramework.Components.Rendering.Models;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RalneVik.Assets.Containers.Rendering.Textures;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;
using RalneVik.Rendering.Components.SceneGraph.SceneObject;

namespace RalneVik.Rendering.Components.SceneGraph.SceneObject
{
    public class SkinnedSceneObject : SceneObject
    {
        protected SkinnedModel _skinnedModel = null;
        protected Matrix[] _skinTransforms = null;
        protected LarvaMaterial[] _larvaMaterials = null;
        protected TextureReferences[] _textureReferences = null;

        /// <summary>
        /// The outer dictionary key names a skinned model in the asset bank. The inner key names a
        /// submesh of that model and maps it to the submesh's material data.
        /// </summary>
        public SkinnedSceneObject(Dictionary<string, Dictionary<string, LarvaMaterialData>> larvaSubMeshMtlData, string skeletonName)
        {
            Dictionary<string, LarvaMaterialData> submeshToLarvaMatData = new Dictionary<string, LarvaMaterialData>();
            List<SkinnedModelMesh> skinnedModelMeshList = new List<SkinnedModelMesh>();

            foreach (string name in larvaSubMeshMtlData.Keys)
            {
                SkinnedModel skinnedModel = RenderingSceneGraphManager.pAssetManagerHandle.GetSkinnedModelContainerFromAssetBank(name).pSkinnedModel;

                foreach (string submeshName in larvaSubMeshMtlData[name].Keys)
                {
                    skinnedModelMeshList.Add(skinnedModel.pMeshes[submeshName]);
                    // Dictionary.Add throws if two models contribute a submesh with the same name,
                    // so submesh names must be unique across all models passed in.
                    submeshToLarvaMatData.Add(submeshName, larvaSubMeshMtlData[name][submeshName]);
                }
            }

            // The combined model's meshes follow visiting order: outer key order, then inner key
            // order within each model.
            _skinnedModel = new SkinnedModel(new SkinnedModelMeshCollection(skinnedModelMeshList));

            Skeleton _skeleton = RenderingSceneGraphManager.pAssetManagerHandle.GetSkeletonContainerFromAssetBank(skeletonName).pSkeleton;
            // The array length equals the skeleton's bone count, and LoadObject copies exactly
            // this many matrices each load.
            _skinTransforms = new Matrix[_skeleton.pBones.Count];

            // Identity skin transforms let a render before the first LoadObject use unmodified
            // skinning.
            for (int i = 0; i < _skinTransforms.Length; i++)
            {
                _skinTransforms[i] = Matrix.Identity;
            }

            // Both arrays run parallel to the combined model's meshes by index. A null material
            // marks a mesh that Render skips.
            _larvaMaterials = new LarvaMaterial[_skinnedModel.pMeshes.Count];
            _textureReferences = new TextureReferences[_skinnedModel.pMeshes.Count];

            SkinnedModelMesh _skinnedModelMesh = null;
            string _shaderName = "";
            Effect _effect = null;

            for (int i = 0; i < _skinnedModel.pMeshes.Count; i++)
            {
                _skinnedModelMesh = _skinnedModel.pMeshes[i];
                _larvaMaterials[i] = null;
                _textureReferences[i] = null;

                if (submeshToLarvaMatData.ContainsKey(_skinnedModelMesh.pName))
                {
                    _larvaMaterials[i] = RenderingSceneGraphManager.pAssetManagerHandle.GetLarvaMaterialContainerFromAssetBank(submeshToLarvaMatData[_skinnedModelMesh.pName].GetLarvaMaterialName()).pLarvaMaterial;

                    _textureReferences[i] = new TextureReferences();
                    Dictionary<string, string> textureContainers = submeshToLarvaMatData[_skinnedModelMesh.pName].GetTextureContainerNames();

                    for (int j = 0; j < textureContainers.Count; j++)
                    {
                        // Each texture entry maps a type name to a texture container name. The
                        // type name becomes an enum slot and the container's texture is stored
                        // there, so a later entry with the same type overwrites an earlier one.
                        TextureReferenceType textureType = TextureReferenceTypeName.GetTextureContainerType(textureContainers.Keys.ElementAt(j));
                        TextureContainer textureContainer = RenderingSceneGraphManager.pAssetManagerHandle.GetTextureContainerFromAssetBank(textureContainers.Values.ElementAt(j));
                        _textureReferences[i][textureType] = textureContainer.pTexture;
                    }

                    // The material's SHADER_NAME entry selects which effect to fetch from the
                    // asset bank.
                    _shaderName = (string)_larvaMaterials[i]["SHADER_NAME"];
                    _effect = RenderingSceneGraphManager.pAssetManagerHandle.GetEffectContainerFromAssetBank(_shaderName).pEffect;

                    for (int j = 0; j < _skinnedModelMesh.pSkinnedMeshParts.Count; j++)
                    {
                        SkinnedModelMeshPart _skinnedModelMeshPart = _skinnedModelMesh.pSkinnedMeshParts[j];
                        // Each part gets its own clone, so parameters Render sets on one part do
                        // not change another part or the asset bank's shared effect.
                        _skinnedModelMeshPart.pEffect = _effect.Clone();
                    }
                }
            }
        }

        public override void Render(GameTime gameTime, RENDER_MODE renderMode, PresentationData presentationData)
        {
            // Only SOLID draws. Other modes fall through and draw nothing, with no exception.
            switch (renderMode)
            {
                // Regular Rendering Mode
                case RENDER_MODE.SOLID:

                    for (int i = 0; i < _skinnedModel.pMeshes.Count; i++)
                    {
                        SkinnedModelMesh _skinnedModelMesh = _skinnedModel.pMeshes[i];

                        // Meshes left without a material in the constructor are skipped entirely.
                        if (_larvaMaterials[i] != null)
                        {
                            for (int j = 0; j < _skinnedModelMesh.pSkinnedMeshParts.Count; j++)
                            {
                                Effect _effect = _skinnedModelMesh.pSkinnedMeshParts[j].pEffect;

                                // Set effect parameters.
                                _effect.Parameters["World"].SetValue(_world);
                                // The whole skin transform array is uploaded, its length equal to
                                // the skeleton's bone count.
                                _effect.Parameters["Bones"].SetValue(_skinTransforms);
                                // View is multiplied before projection, matching the row-vector
                                // convention of the framework's matrices.
                                _effect.Parameters["ViewProjection"].SetValue(presentationData.cameraViewMatrix * presentationData.cameraProjectionMatrix);
                                // Reads the DIFFUSE slot filled from the material's texture list
                                // in the constructor.
                                _effect.Parameters["DiffuseTexture"].SetValue(_textureReferences[i][TextureReferenceType.DIFFUSE]);

                                // Every material uses the same fixed technique name, whatever
                                // shader it selected.
                                _effect.CurrentTechnique = _effect.Techniques["HiveShader"];
                            }

                            // The mesh is drawn once, after all of its parts' effects have been
                            // set.
                            _skinnedModelMesh.Render();
                        }
                    }
                    break;
            }
        }

        public override void LoadObject(RenderData renderData)
        {
            // A plain cast, so an entry of any other render data type throws InvalidCastException.
            HiveSkinnedRenderData skinnedRenderData = (HiveSkinnedRenderData)renderData;

            _world = skinnedRenderData.pWorldMatrix;

            // Matrices are copied element by element into this object's own array. The source must
            // hold at least bone-count entries: with 40 bones, indices 0 to 39 are read.
            for (int i = 0; i < _skinTransforms.Length; i++)
            {
                _skinTransforms[i] = skinnedRenderData.pSkinnedTransforms[i];
            }
        }
    }
}
