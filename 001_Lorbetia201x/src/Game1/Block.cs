/*
 * All Blocks share one static Model, loaded by the first constructor call. The instance Model
 * property is not set here.
 */
using Lorbetia.DxLib.Graphics3D;
using Model = Lorbetia.DxLib.Graphics3D.Model;

namespace Lorbetia._201x.Game1 {
    public class Block {
        const string modelFileName = "";

        static Model sharedModel;

        public Model Model { get; protected set; }

        public Block() {
            if (sharedModel == null) {
                sharedModel = new Model(modelFileName);
            }
        }
    }
}
