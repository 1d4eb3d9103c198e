/*
 * Watcher threads record changed .xnb files as keys in a locked set; Update, on the game thread,
 * drains that set, skips keys that no holder watches, whose file is gone or that are still locked,
 * then unloads the asset and has each live holder load it again. A key is the path relative to the
 * content root, without extension and with '/' separators, so watcher events and LoadWatched names
 * meet in watched. The manager registers itself among the engine's components so Update runs each
 * frame; without a content directory no watcher is made and nothing ever reloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;

namespace Monster.HotReload
{
    /// <summary>
    /// Loads assets that are reloaded when their .xnb under the content root changes (a content
    /// rebuild while the game runs). The file watcher only notes the change; the reload happens in
    /// the game's update, on the main thread. Assets are held weakly, so an asset whose owner is
    /// gone, or that is disposed, is no longer reloaded.
    /// </summary>
    public class HotReloadManager : GameComponent
    {
        private readonly ReloadableContentManager content;
        private readonly string rootDirectory;
        private readonly FileSystemWatcher watcher;
        /// <summary>
        /// One weak reference per LoadWatched call, so several holders of the same asset are all
        /// reloaded.
        /// </summary>
        private readonly Dictionary<string, List<WeakReference<IWatchedAsset>>> watched = new Dictionary<string, List<WeakReference<IWatchedAsset>>>();
        /// <summary>
        /// Shared with the watcher threads and touched only under its own lock; being a set, many
        /// events for one file in a frame cause a single reload.
        /// </summary>
        private readonly HashSet<string> changed = new HashSet<string>();

        public ReloadableContentManager Content => content;

        public HotReloadManager(EngineSystem engine, ReloadableContentManager content) : base(engine)
        {
            this.content = content;
            // A full path, so GetRelativePath in OnFileChanged strips the root correctly.
            rootDirectory = Path.GetFullPath(content.RootDirectory);
            if (Directory.Exists(rootDirectory))
            {
                watcher = new FileSystemWatcher(rootDirectory, "*.xnb")
                {
                    IncludeSubdirectories = true,
                    NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName,
                };
                watcher.Changed += OnFileChanged;
                // Created is handled as well, so a file replaced by a new one still triggers a
                // reload.
                watcher.Created += OnFileChanged;
                watcher.EnableRaisingEvents = true;
            }
            engine.Components.Add(this);
        }

        /// <summary>
        /// Asset names use '/' whatever the system's separator.
        /// </summary>
        public static string SanitizeAssetName(string path)
        {
            return path.Replace('\\', '/');
        }

        public HotReloadMonoAsset<T> LoadWatched<T>(string assetName) where T : IDisposable
        {
            var asset = new HotReloadMonoAsset<T>(assetName, content.Load<T>(assetName));
            string key = SanitizeAssetName(assetName);
            if (!watched.TryGetValue(key, out var assets))
                watched[key] = assets = new List<WeakReference<IWatchedAsset>>();
            // The holder keeps its own reference so its Dispose can clear the target, after which
            // Update prunes it.
            assets.Add(asset.watch = new WeakReference<IWatchedAsset>(asset));
            return asset;
        }

        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            // A root of C:/Game/Content and an event for C:/Game/Content/Sprites/hero.xnb give
            // Sprites\hero.xnb, then the key "Sprites/hero".
            string relative = Path.GetRelativePath(rootDirectory, e.FullPath);
            string key = SanitizeAssetName(Path.ChangeExtension(relative, null));
            // Runs on a watcher thread, hence the lock.
            lock (changed)
                changed.Add(key);
        }

        public override void Update(GameTime gameTime)
        {
            string[] keys;
            lock (changed)
            {
                if (changed.Count == 0)
                    return;
                // Copying and clearing inside the lock lets the watcher keep adding while reloads
                // run; keys added meanwhile wait for the next Update.
                keys = new string[changed.Count];
                changed.CopyTo(keys);
                changed.Clear();
            }
            foreach (string key in keys)
            {
                string file = Path.Combine(rootDirectory, key + ".xnb");
                if (!watched.TryGetValue(key, out var assets) || !File.Exists(file))
                    continue;
                if (!IsFileClosed(file))
                {
                    // Still being written: tried again next frame.
                    lock (changed)
                        changed.Add(key);
                    continue;
                }
                // Dead references are dropped; a list left empty stays in watched.
                assets.RemoveAll(reference => !reference.TryGetTarget(out _));
                Out.Log("Reloading", key);
                // Unloading first makes the next Load read the file again instead of returning the
                // cached object; it also disposes the old asset, so anything built from it must be
                // rebuilt through OnHotReload.
                content.Unload(key);
                foreach (var reference in assets)
                {
                    if (reference.TryGetTarget(out var asset))
                        asset.Reload(content);
                }
            }
        }

        private static bool IsFileClosed(string file)
        {
            try
            {
                // An exclusive open throws IOException while any other handle is open, such as the
                // content builder still writing; the handle is closed at once.
                using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
                    return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The watcher is null when the content directory did not exist.
            if (disposing)
                watcher?.Dispose();
            base.Dispose(disposing);
        }
    }
}
