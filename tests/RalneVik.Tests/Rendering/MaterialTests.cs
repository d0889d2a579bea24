/*
 * Checks that each Material property writes into, and reads back from, the Material struct
 * parameter of the HiveShader effect. The effect is loaded through the game-screen pool on the
 * shared device.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RalneVik.Rendering.Components.Materials;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using Xunit;

namespace RalneVik.Tests.Rendering
{
    public class MaterialTests
    {
        [Fact]
        public void EachPropertyIsSetAndReadThroughTheEffectStructBySemantic()
        {
            TestDevice.Run(device =>
            {
                // The pools are built on the game's services so the effect loads against its
                // graphics device.
                new ContentPoolManager(TestDevice.Game.Services);
                Effect effect = ContentPoolManager.GetContentManager(CONTENT_POOLS.GAME_SCREEN).Load<Effect>("Content/Effects/HiveShader");
                Material material = new Material(effect.Parameters["Material"]);

                material.pEmissiveColor = new Vector3(0.1f, 0.2f, 0.3f);
                material.pDiffuseColor = new Vector3(0.4f, 0.5f, 0.6f);
                material.pSpecularColor = new Vector3(0.7f, 0.8f, 0.9f);
                material.pSpecularLevel = 2f;
                material.pGlossiness = 3f;

                Assert.Equal(new Vector3(0.1f, 0.2f, 0.3f), material.pEmissiveColor);
                Assert.Equal(new Vector3(0.4f, 0.5f, 0.6f), material.pDiffuseColor);
                Assert.Equal(new Vector3(0.7f, 0.8f, 0.9f), material.pSpecularColor);
                Assert.Equal(2f, material.pSpecularLevel);
                Assert.Equal(3f, material.pGlossiness);
                // Reading the struct member straight from the effect shows that the setter's value
                // reached the shader parameter itself.
                Assert.Equal(new Vector3(0.4f, 0.5f, 0.6f), effect.Parameters["Material"].StructureMembers["DiffuseColor"].GetValueVector3());
                // Freeing the pool before the device is given back unloads the effect.
                ContentPoolManager.FreeContentPool(CONTENT_POOLS.GAME_SCREEN);
            });
        }
    }
}
