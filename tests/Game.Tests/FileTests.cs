/*
 * Checks that a persistent file helper writes, detects and reads raw bytes under
 * Application.persistentDataPath. It also checks that the binary serialization helper round-trips
 * a RoadElementTag into a separate object that still compares equal.
 */
using System.IO;
using GALDETRO.Core.Architecture.WritableData;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FileTests : HostTest
    {
        [Fact]
        public void PersistentFileIsSavedCheckedAndLoadedUnderTheDataFolder()
        {
            Run("add Saver TestPersistentFileHelper", "set Saver TestPersistentFileHelper fileName scores.bin");

            // CheckExist is False before any save and True after, and the file holds exactly the
            // three saved bytes.
            Assert.Equal("False", Run("menu Saver TestPersistentFileHelper CheckExist").Trim());
            Run("set Saver TestPersistentFileHelper bytes 1;2;3", "menu Saver TestPersistentFileHelper SaveBytes");
            Assert.Equal("True", Run("menu Saver TestPersistentFileHelper CheckExist").Trim());
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "scores.bin")));

            // A second helper loading the same name gets the bytes back.
            Run("add Loader TestPersistentFileHelper", "set Loader TestPersistentFileHelper fileName scores.bin", "menu Loader TestPersistentFileHelper LoadBytes");
            Assert.Equal("1;2;3", Run("show Loader TestPersistentFileHelper bytes").Trim());
        }

        [Fact]
        public void BinarySerializationRoundTripsPrivateSerializedState()
        {
            var tag = RoadElementTag.Everything;

            var copy = BinarySerializationHelper.Deserialize<RoadElementTag>(BinarySerializationHelper.Serialize(tag));

            // The copy is a different object that == still treats as equal, and a cloned Nothing
            // lacks the Coin tag.
            Assert.NotSame(tag, copy);
            Assert.True(copy == tag);
            Assert.False(BinarySerializationHelper.Clone(RoadElementTag.Nothing).HasTag(RoadElementTag.Tag.Coin));
        }
    }
}
