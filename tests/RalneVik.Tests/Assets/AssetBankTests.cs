/*
 * Checks the asset bank against content on disk, loading everything into the GAME_SCREEN pool. One
 * test runs each kind of container, including AssetManager's cinematics bank, through a shared
 * add, get and remove sequence. A second test drives AssetManager's single sound-effect slot
 * through play, pause, resume and replace. The third loads project content through AssetManager
 * and checks the values that come back. Private static and instance fields are read by reflection
 * where there is no public count or instance; the first and third tests run inside TestDevice.Run
 * and free the pool at their end.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using RalneVik.Assets.Containers.Audio;
using RalneVik.Assets.Containers.Gameplay.Animation;
using RalneVik.Assets.Containers.Gameplay.Skeleton;
using RalneVik.Assets.Containers.Rendering.Effects;
using RalneVik.Assets.Containers.Rendering.Materials;
using RalneVik.Assets.Containers.Rendering.Models;
using RalneVik.Assets.Containers.Rendering.Textures;
using RalneVik.Assets.Managers;
using RalneVik.ExtendedFramework.Components.Databases.Players;
using RalneVik.ExtendedFramework.Components.Databases.Teams;
using RalneVik.ExtendedFramework.Components.Gameplay.Animation;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using Xunit;

namespace RalneVik.Tests.Assets
{
    public class AssetBankTests
    {
        /// <summary>
        /// Every load in these tests goes into this one pool, so a single
        /// ContentPoolManager.FreeContentPool call releases all of a test's content.
        /// </summary>
        const CONTENT_POOLS Pool = CONTENT_POOLS.GAME_SCREEN;

        public AssetBankTests()
        {
            // xUnit makes a new instance of the class for each test, so a ContentPoolManager is
            // built over the test game's services before every test; the object itself is not kept
            // in a field.
            new ContentPoolManager(TestDevice.Game.Services);
        }

        /// <summary>
        /// Adds the same name twice, gets it, removes it; unknown names throw.
        /// </summary>
        static void AddGetRemove(Action<string> add, Func<string, object> get, Action<string> remove, Func<int> count)
        {
            add("first");
            // A repeated add under the same name must not make a second entry: after two adds of
            // "first" the count is 1, and after one remove it is 0.
            add("first");
            Assert.Equal(1, count());
            Assert.NotNull(get("first"));
            remove("first");
            Assert.Equal(0, count());
            // Once removed, the name is unknown again, so both a get and a second remove must
            // throw KeyNotFoundException instead of returning null or doing nothing.
            Assert.Throws<KeyNotFoundException>(() => get("first"));
            Assert.Throws<KeyNotFoundException>(() => remove("first"));
        }

        [Fact]
        public void EveryKindIsAddedOnceGotAndRemovedWithItsCount()
        {
            TestDevice.Run(device =>
            {
                var models = new ModelContainerManager();
                // Each add builds a new container from a content path and passes it with the name
                // and the pool; the get side returns the container's loaded asset, so NotNull
                // fails if the container holds no asset.
                AddGetRemove(n => models.AddModelContainer(new ModelContainer("Content/Models/Crate"), n, Pool),
                    n => models.GetModelContainer(n).pModel, models.RemoveModelContainer, () => models.pModelContainersLoaded);
                var skinnedModels = new SkinnedModelContainerManager();
                AddGetRemove(n => skinnedModels.AddSkinnedModelContainer(new SkinnedModelContainer("Content/Models/Skater"), n, Pool),
                    n => skinnedModels.GetSkinnedModelContainer(n).pSkinnedModel, skinnedModels.RemoveSkinnedModelContainer, () => skinnedModels.pSkinnedModelContainersLoaded);
                var effects = new EffectContainerManager();
                AddGetRemove(n => effects.AddEffectContainer(new EffectContainer("Content/Effects/HiveSkinnedShader"), n, Pool),
                    n => effects.GetEffectContainer(n).pEffect, effects.RemoveEffectContainer, () => effects.pEffectContainersLoaded);
                var textures = new TextureContainerManager();
                AddGetRemove(n => textures.AddTextureContainer(new TextureContainer("Data/Textures/red"), n, Pool),
                    n => textures.GetTextureContainer(n).pTexture, textures.RemoveTextureContainer, () => textures.pTextureContainersLoaded);
                var materials = new LarvaMaterialContainerManager();
                AddGetRemove(n => materials.AddLarvaMaterialContainer(new LarvaMaterialContainer("Content/Materials/crateMaterial"), n, Pool),
                    n => materials.GetLarvaMaterialContainer(n).pLarvaMaterial, materials.RemoveLarvaMaterialContainer, () => materials.pLarvaMaterialContainersLoaded);
                var skeletons = new SkeletonContainerManager();
                AddGetRemove(n => skeletons.AddSkeletonContainer(new SkeletonContainer("Content/Skeletons/skater"), n, Pool),
                    n => skeletons.GetSkeletonContainer(n).pSkeleton, skeletons.RemoveSkeletonContainer, () => skeletons.pSkeletonContainersLoaded);
                var animations = new SkinnedAnimationsContainerManager();
                AddGetRemove(n => animations.AddSkinnedAnimationDictionaryContainer(new SkinnedAnimationDictionaryContainer("Content/Animations/skater"), n, Pool),
                    n => animations.GetSkinnedAnimationDictionaryContainer(n).pSkinnedAnimationDictionary, animations.RemoveSkinnedAnimationDictionaryContainer, () => animations.pSkinnedAnimationDictionaryContainersLoaded);
                var audio = new AudioContainerManager();
                AddGetRemove(n => audio.AddSongContainer(new SongContainer("Data/Audio/tune"), n, Pool),
                    n => audio.GetSongContainer(n).pSong, audio.RemoveSongContainer, () => audio.pSongsLoaded);
                // Songs and sound effects share one AudioContainerManager but keep separate
                // counts, so the song sequence has already brought pSongsLoaded back to 0 before
                // this one starts.
                AddGetRemove(n => audio.AddSoundEffectContainer(new SoundEffectContainer("Data/Audio/beep"), n, Pool),
                    n => audio.GetSoundEffectContainer(n).pSoundEffect, audio.RemoveSoundEffectContainer, () => audio.pSoundEffectsLoaded);
                AssetManager assets = new AssetManager();
                // The cinematics manager is not exposed: AssetManager holds it in a private static
                // field, which is read by reflection only to get its loaded count.
                FieldInfo cinematics = typeof(AssetManager).GetField("_cinematicsContainerManager", BindingFlags.NonPublic | BindingFlags.Static);
                AddGetRemove(n => assets.AddCinematicContainerToAssetBank("Data/Videos/intro", n, Pool),
                    n =>
                    {
                        var video = assets.GetCinematicContainerFromAssetBank(n).pVideo;
                        // The get also checks the video's description as stored in the intro
                        // content: 2500 ms long, 640 wide and 360 high.
                        Assert.Equal((TimeSpan.FromMilliseconds(2500), 640, 360), (video.Duration, video.Width, video.Height));
                        return video;
                    },
                    assets.RemoveCinematicContainerFromAssetBank, () => ((CinematicsContainerManager)cinematics.GetValue(null)).pCinematicContainersLoaded);
                ContentPoolManager.FreeContentPool(Pool);
                // Collecting and then waiting for finalizers after freeing the pool makes any
                // finalizer of the freed content run inside this test's callback, not during a
                // later test.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            });
        }

        [Fact]
        public void SingletonSoundEffectPlaysPausesAndResumes()
        {
            AssetManager assets = new AssetManager();
            assets.AddSoundEffectContainerToAssetBank("Data/Audio/beep", "beep", Pool);
            FieldInfo audio = typeof(AssetManager).GetField("_audioContainerManager", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo singleton = typeof(AudioContainerManager).GetField("_singletonSoundEffectInstance", BindingFlags.NonPublic | BindingFlags.Instance);
            // The slot is a private instance field of AudioContainerManager, which AssetManager
            // keeps in a private static field; instance() reads the slot afresh on each call, so
            // after a replace it returns the new instance.
            Func<SoundEffectInstance> instance = () => (SoundEffectInstance)singleton.GetValue(audio.GetValue(null));

            // Resuming before anything has played must not throw, since any exception here fails
            // the test.
            assets.ResumeSingletonSoundEffectInstance();
            assets.PlaySingletonSoundEffectInstance("beep", 0.5f, 0f, 0f);
            // The first instance is kept in a local so that its state can still be checked after
            // the slot is replaced.
            SoundEffectInstance first = instance();
            Assert.Equal(SoundState.Playing, first.State);
            assets.PauseSingletonSoundEffectInstance();
            Assert.Equal(SoundState.Paused, first.State);
            assets.ResumeSingletonSoundEffectInstance();
            Assert.Equal(SoundState.Playing, first.State);

            // Playing again stops and replaces the instance in the one slot.
            assets.PlaySingletonSoundEffectInstance("beep", 0.5f, 0f, 0f);
            // The local still holds the old instance, so the test can see that it was disposed and
            // not just stopped, while instance() now returns the new, playing one.
            Assert.True(first.IsDisposed);
            Assert.Equal(SoundState.Playing, instance().State);
            // Stopped so that the sound does not outlast the test.
            instance().Stop();
        }

        [Fact]
        public void ProjectContentLoadsThroughTheBankWithItsValues()
        {
            TestDevice.Run(device =>
            {
                AssetManager assets = new AssetManager();
                PlayerDataList players = assets.GetPlayerList("Content/Data/Databases/players", Pool);
                // Index 1 is the second entry, and its player id is 2, so for this entry the list
                // index and the id differ by one.
                PlayerData second = players[1];
                Assert.Equal(2u, second.pPlayerId.Get());
                // An empty middle name comes back as "", not null, because Assert.Equal compares
                // the arrays item by item.
                Assert.Equal(new[] { "Pekka", "", "Vik", "R", "Goalie", "G", "Helsinki" },
                    new[] { second.pFirstName, second.pMiddleName, second.pLastName, second.pHandedness, second.pRole, second.pPosition, second.pBirthPlace });
                Assert.Equal(new[] { true, false, false }, new[] { second.pIsGoalie, second.pIsCaptain, second.pIsAlternateCaptain });
                // Height is split into feet and inches, 6 and 2, and weight is in pounds, 192; the
                // last three values come from the player's render record.
                Assert.Equal(new ushort[] { 12, 1990, 4, 12, 30, 1, 6, 2, 192, 0, 12, 18 },
                    new ushort[] { second.pJerseyNumber, second.pBirthDate.pYear, second.pBirthDate.pMonth, second.pBirthDate.pDay, second.pAge,
                        second.pNationalityId.Get(), second.pHeight.pFeet, second.pHeight.pInches, second.pWeight.pPounds,
                        second.pRenderDb.pHairId, second.pRenderDb.pBodyType, second.pRenderDb.pSkatesColorId });
                TeamDataList teams = assets.GetTeamList("Content/Data/Databases/teams", Pool);
                Assert.Equal("Vik Wolves", teams[1].pTeamName);
                Assert.Equal(1, teams[1].pRivalTeamId.Get());

                assets.AddSkeletonContainerToAssetBank("Content/Skeletons/skater", "skeleton", Pool);
                Skeleton skeleton = assets.GetSkeletonContainerFromAssetBank("skeleton").pSkeleton;
                // A second AssetManager shares the bank.
                Assert.Same(skeleton, new AssetManager().GetSkeletonContainerFromAssetBank("skeleton").pSkeleton);
                // One pose per bone. Calling CopyBindPoseTo on the root fills both entries, as the
                // check on poses[1] below shows.
                Pose[] poses = new Pose[2];
                skeleton.pBones[0].CopyBindPoseTo(poses);
                // The root's bind translation is y 0 and bone 1's is y 50.
                Assert.Equal(new[] { 0f, 50f }, new[] { poses[0].Translation.Y, poses[1].Translation.Y });
                Assert.Same(skeleton.pBones[0], skeleton.pBones[1].pParent);
                Assert.Empty(skeleton.pBones[1].pChildren);
                // The inverse bind pose undoes bone 1's bind position: a bind at y 50, that is 0
                // from the root plus 50, gives a translation of y -50.
                Assert.Equal(Matrix.CreateTranslation(0, -50, 0), skeleton.pBones[1].pInverseBindPoseTransform);

                assets.AddSkinnedAnimationsContainerToAssetBank("Content/Animations/skater", "animations", Pool);
                SkinnedAnimation idle = assets.GetSkinnedAnimationsContainerFromAssetBank("animations").pSkinnedAnimationDictionary["Idle"];
                Assert.Equal(TimeSpan.FromSeconds(1), idle.pDuration);
                // At 0.5 s, halfway through the 1 s clip, the keyframe found for the Top channel
                // has y 50.
                Assert.Equal(50f, idle.pChannels["Top"].GetKeyframeByTime(TimeSpan.FromSeconds(0.5)).pPose.Translation.Y);

                assets.AddLarvaMaterialContainerToAssetBank("Content/Materials/skaterMaterial", "material", Pool);
                // The material is read like a dictionary, keyed by property name, and SHADER_NAME
                // names the shader it uses.
                Assert.Equal("hiveSkinnedShader", assets.GetLarvaMaterialContainerFromAssetBank("material").pLarvaMaterial["SHADER_NAME"]);
                assets.AddSkinnedModelContainerToAssetBank("Content/Models/Skater", "skaterModel", Pool);
                // The Body mesh's first part holds 12 primitives.
                Assert.Equal(12, assets.GetSkinnedModelContainerFromAssetBank("skaterModel").pSkinnedModel.pMeshes["Body"].pSkinnedMeshParts[0].pPrimitiveCount);

                // Two containers of one effect share the pool's instance; removing one leaves it whole.
                assets.AddEffectContainerToAssetBank("Content/Effects/HiveShader", "shader", Pool);
                assets.AddEffectContainerToAssetBank("Content/Effects/HiveShader", "sameShader", Pool);
                assets.RemoveEffectContainerFromAssetBank("sameShader");
                // If removing sameShader had disposed the shared instance, the effect still
                // reached under "shader" would report IsDisposed.
                Assert.False(assets.GetEffectContainerFromAssetBank("shader").pEffect.IsDisposed);
                // Frees the pool, which also releases the shader still held under "shader".
                ContentPoolManager.FreeContentPool(Pool);
            });
        }
    }
}
