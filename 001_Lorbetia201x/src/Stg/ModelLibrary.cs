/*
 * Caches one Model per full file path and returns a new Model built from the cached one on each
 * Load, so relative paths that name the same file share an entry. Dispose releases only the cached
 * models, not those handed out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorbetia.DxLib.Graphics3D;

namespace Lorbetia._201x.Stg
{
    class ModelLibrary : IDisposable
    {
        Dictionary<String, Model> dic;

        public ModelLibrary()
        {
            this.dic = new Dictionary<string, Model>();
        }

        public Model Load(string filename)
        {
            filename = Path.GetFullPath(filename);
            Model m = null;
            if (dic.TryGetValue(filename, out m))
                return new Model(m);
            dic.Add(filename, m = new Model(filename));
            return new Model(m);
        }

        public void Dispose()
        {
            foreach (var kv in this.dic)
                kv.Value.Dispose();
        }

    }
}
