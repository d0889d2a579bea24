/*
 * Checks small engine data types one at a time: id structs that compare by number and reject
 * values too large for their storage, keyframe lookup by time in an animation channel, bind pose
 * copying over a bone tree, a read-only view over a live dictionary, mapping texture names to
 * slots, and looking up meshes by name. Each test builds its own inputs, so no state is shared
 * between tests.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.ExtendedFramework.Components.Databases.Enums;
using RalneVik.ExtendedFramework.Components.Gameplay.Animation;
using RalneVik.ExtendedFramework.Components.Gameplay.Common;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData;
using RalneVik.ExtendedFramework.Components.Rendering.Enums;
using RalneVik.ExtendedFramework.Components.Rendering.Materials;
using RalneVik.ExtendedFramework.Components.Rendering.Models;
using Xunit;

namespace RalneVik.Tests.ExtendedFramework
{
    public class DataTypeTests
    {
        [Fact]
        public void IdsCompareByValueAndRefuseOverflow()
        {
            // A TeamId built from a uint and one built from a ushort with the same number compare
            // equal with ==, so both constructors end at the same stored value.
            Assert.True(new TeamId(7u) == new TeamId((ushort)7));
            Assert.True(new LeagueId(7u) != new LeagueId(8u));
            // Equals matches an argument of the matching unsigned type. An int with the same
            // number (next line) is not equal.
            Assert.True(new StadiumId(7u).Equals((ushort)7));
            Assert.False(new NationId(7u).Equals(7));
            // 70000 is above the ushort maximum of 65535. PlayerId accepts it, while TeamId and
            // NationId throw OverflowException for the same number.
            Assert.True(new PlayerId(70000u).Equals(70000u));
            Assert.Throws<OverflowException>(() => new TeamId(70000u));
            Assert.Throws<OverflowException>(() => new NationId(70000u));
        }

        [Fact]
        public void ChannelFindsTheLastKeyframeAtOrBeforeATime()
        {
            AnimationChannel channel = new AnimationChannel(new List<AnimationChannelKeyframe> {
                new AnimationChannelKeyframe(TimeSpan.FromSeconds(0), new Pose()),
                new AnimationChannelKeyframe(TimeSpan.FromSeconds(10), new Pose()),
                new AnimationChannelKeyframe(TimeSpan.FromSeconds(20), new Pose()) });

            // The keyframes are at 0, 10 and 20 s. An exact hit at 10 s gives 1, 15 s falls
            // between 10 and 20 and also gives 1, and 25 s is past the end and gives the last
            // index, 2. A time of -5 s is before every keyframe, so the index is -1.
            Assert.Equal(1, channel.GetKeyframeIndexByTime(TimeSpan.FromSeconds(10)));
            Assert.Equal(1, channel.GetKeyframeIndexByTime(TimeSpan.FromSeconds(15)));
            Assert.Equal(2, channel.GetKeyframeIndexByTime(TimeSpan.FromSeconds(25)));
            Assert.Equal(-1, channel.GetKeyframeIndexByTime(TimeSpan.FromSeconds(-5)));
            // Before the first keyframe the channel holds the first one.
            Assert.Same(channel[0], channel.GetKeyframeByTime(TimeSpan.FromSeconds(-5)));
            // An empty channel throws instead of returning -1.
            Assert.Throws<InvalidOperationException>(() => new AnimationChannel(new List<AnimationChannelKeyframe>()).GetKeyframeIndexByTime(TimeSpan.Zero));
        }

        /// <summary>
        /// Builds a bone whose bind pose moves only along Y, named "bone" plus its index, with the
        /// given bones as children. The Y value lets the test see which bone ended up in which
        /// array slot.
        /// </summary>
        static SkinnedModelBone Bone(ushort index, float y, params SkinnedModelBone[] children)
        {
            Pose pose = new Pose();
            pose.Translation = new Vector3(0, y, 0);
            SkinnedModelBone bone = new SkinnedModelBone(index, "bone" + index, pose, Matrix.Identity);
            bone.pChildren = new SkinnedModelBoneCollection(children);
            return bone;
        }

        [Fact]
        public void BindPosesCopyDepthFirstNotByIndex()
        {
            // Preorder visit order is index 0, 3, 1, 2, with Y values 0, 1, 2, 3. Filling slots by
            // bone index would give Y 0, 2, 3, 1. Reading 0, 1, 2, 3 shows the slots fill in visit
            // order.
            SkinnedModelBone root = Bone(0, 0, Bone(3, 1, Bone(1, 2)), Bone(2, 3));
            Pose[] poses = new Pose[4];
            root.CopyBindPoseTo(poses);
            Assert.Equal(new[] { 0f, 1f, 2f, 3f }, Array.ConvertAll(poses, p => p.Translation.Y));
        }

        [Fact]
        public void ReadOnlyDictionarySharesTheWrappedDictionaryAndRefusesChanges()
        {
            Dictionary<string, int> items = new Dictionary<string, int> { { "a", 1 } };
            ReadOnlyDictionary<string, int> view = new ReadOnlyDictionary<string, int>(items);
            // Keys is read before "b" is added. The view sees "b" through the shared dictionary,
            // but this earlier Keys result still holds only "a". A fresh read of Keys (below)
            // holds both.
            var keys = view.Keys;
            items.Add("b", 2);
            Assert.Equal(2, view["b"]);
            Assert.Single(keys);
            // Every change made through the IDictionary interface throws NotSupportedException:
            // Add, indexer set and Remove.
            IDictionary<string, int> asDictionary = view;
            Assert.Throws<NotSupportedException>(() => asDictionary.Add("c", 3));
            Assert.Throws<NotSupportedException>(() => asDictionary["a"] = 5);
            Assert.Throws<NotSupportedException>(() => asDictionary.Remove("a"));
            Assert.Equal(new[] { "a", "b" }, asDictionary.Keys);
            Assert.Throws<ArgumentNullException>(() => new ReadOnlyDictionary<string, int>(null));
        }

        [Fact]
        public void TextureNamesMapToTheirReferenceSlots()
        {
            TextureReferences references = new TextureReferences();
            // Names are matched in upper case with the "_MAP" suffix. A lower-case name throws
            // NotImplementedException instead of giving INVALID.
            Assert.Equal(TextureReferenceType.DIFFUSE, TextureReferenceTypeName.GetTextureContainerType("DIFFUSE_MAP"));
            Assert.Equal(TextureReferenceType.NORMAL, TextureReferenceTypeName.GetTextureContainerType("NORMAL_MAP"));
            Assert.Equal(TextureReferenceType.SPECULAR, TextureReferenceTypeName.GetTextureContainerType("SPECULAR_MAP"));
            Assert.Equal(TextureReferenceType.AMBIENT_OCCLUSION, TextureReferenceTypeName.GetTextureContainerType("AMBIENT_OCCLUSION_MAP"));
            // A new TextureReferences has every slot null. INVALID falls outside the slot array
            // and throws.
            Assert.Null(references[TextureReferenceType.AMBIENT_OCCLUSION]);
            Assert.Throws<NotImplementedException>(() => TextureReferenceTypeName.GetTextureContainerType("diffuse_map"));
            Assert.Throws<IndexOutOfRangeException>(() => references[TextureReferenceType.INVALID]);
        }

        [Fact]
        public void MeshesAreFoundByNameFirstMatchFirst()
        {
            // The list holds Head, then this Body, then a second Body. The indexer returns the
            // first name match in list order, and an unknown name gives null, not an exception.
            SkinnedModelMesh first = new SkinnedModelMesh("Body", null);
            SkinnedModelMeshCollection meshes = new SkinnedModelMeshCollection(new List<SkinnedModelMesh> {
                new SkinnedModelMesh("Head", null), first, new SkinnedModelMesh("Body", null) });
            Assert.Same(first, meshes["Body"]);
            Assert.Null(meshes["Legs"]);
        }
    }
}
