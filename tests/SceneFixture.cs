using System;
using System.IO;
using Host;
using Xunit;

// Scenes share static state (Tile, Time, Random), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class SceneFixture
    {
        /// <summary>A scene built and started as Program.cs does, saving into a fresh temp folder
        /// (made only when something is saved).</summary>
        public static Scene started()
        {
            Scene scene = new Scene(Path.Combine(AppContext.BaseDirectory, "levels"));
            scene.DM.GetComponent<SaveLoadScript>().save_folder = Path.Combine(Path.GetTempPath(), "scene_saves_" + Guid.NewGuid());
            scene.start();
            return scene;
        }
    }
}
