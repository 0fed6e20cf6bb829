/*
 * An enemy keeps its position and heading and mirrors each change into an EnemyDrawer. The drawer
 * marks what changed and applies it to the model transform on the next Draw. Behaviour lives in a
 * separate EnemyBehavior object: Initialize links the two both ways, and Act forwards each update
 * to it. The X, Y and Angle setters write through to drawer, so drawer must be assigned before
 * they are used.
 */
using System;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics3D;
using static Lorbetia.DxLib.Lib;

namespace Lorbetia._201x.Stg
{
    class Enemy
    {
        float x, y;
        double angle;

        public float X
        {
            get { return x; }
            protected set
            {
                x = value;
                this.drawer.X = value;
            }
        }

        public float Y
        {
            get { return y; }
            protected set
            {
                y = value;
                this.drawer.Y = value;
            }
        }

        public double Angle
        {
            get { return angle; }
            protected set
            {
                angle = value;
                // Angle becomes the drawer's Direction, in radians, since Draw feeds it to
                // Math.Cos and Math.Sin.
                this.drawer.Direction = value;
            }
        }
        protected EnemyDrawer drawer;

        protected class EnemyDrawer : IDrawer
        {
            Model model;
            PosZYAxisModelTransform transform;

            float x, y, z;
            double direction;
            float scale;
            /// <summary>
            /// Dirty flags set by the setters and read in Draw, so only the changed parts of the
            /// transform are rebuilt.
            /// </summary>
            bool positionModified, directionModified, sizeModified;

            public EnemyDrawer()
            { 
            }

            public void Initialize(Model m, float x, float y, double dir, float rotate, float scale)
            {
                // Any previous model is disposed before the new one replaces it, so the drawer
                // owns the model it is given.
                if (this.model != null) this.model.Dispose();

                this.model = m;
                // Builds the transform from the arguments. The Y axis points along world z and the
                // Z axis is the unit heading (cos dir, sin dir, 0), so dir π/2 gives (0, 1, 0).
                // The enemy starts at z 0 with a uniform scale.
                this.transform = new PosZYAxisModelTransform() 
                { 
                    YAxis = new Vector() { x = 0f, y = 0f, z = 1f }, 
                    Twist = rotate,
                    Size = new Vector() { x = scale, y = scale, z = scale},
                    Position = new Vector() {x = x, y = y, z = 0f },
                    ZAxis = new Vector() { x = (float)Math.Cos(dir), y = (float)Math.Sin(dir), z = 0f }
                };
                m.Transform = transform;
                this.direction = dir;
                this.x = x;
                this.y = y;
                this.z = 0;
                this.scale = scale;
            }

            #region position
            public float X
            {
                get { return x; }
                set
                {
                    x = value;
                    positionModified = true;
                }
            }

            public float Y
            {
                get { return y; }
                set
                {
                    y = value;
                    positionModified = true;
                }
            }

            public float Z
            {
                get { return z; }
                set
                {
                    z = value;
                    positionModified = true;
                }
            } 
            #endregion

            public double Direction
            {
                get { return direction; }
                set
                {
                    direction = value;
                    directionModified = true;
                }
            }

            public float Scale
            {
                get { return scale; }
                set 
                {
                    scale = value;
                    sizeModified = true;
                }
            }

            /// <summary>
            /// Writes Twist straight into the transform with no flag, so Initialize must have
            /// created transform first.
            /// </summary>
            public float Rotate
            {
                get { return this.transform.Twist; }
                set
                {
                    this.transform.Twist = value;
                }
            }

            public void Draw()
            {
                // Each branch rebuilds one part of the transform from the stored fields before the
                // model is drawn. Both model and transform must exist, so Initialize has to come
                // first.
                if (positionModified)
                {
                    transform.Position = new Vector() { x = x, y = y, z = z };
                }
                if (directionModified)
                {
                    transform.ZAxis = new Vector() { x = (float)Math.Cos(direction), y = (float)Math.Sin(direction), z = 0f };
                }
                if (sizeModified)
                {
                    transform.Size = new Vector() { x = scale, y = scale, z = scale };
                }
                model.Draw();
            }

        }

        public Enemy()
        {

        }

        public IDrawer Drawer
        {
            get { return this.drawer; }
        }

        public EnemyBehavior Behavior { get; protected set; }

        public void Initialize(EnemyBehavior beh)
        {
            // The behavior is stored before beh.Initialize runs, so from then on the two refer to
            // each other.
            this.Behavior = beh;
            beh.Initialize(this);
        }

        public bool Enabled
        {
            get;
            protected set;
        }
        
        public void Act()
        {
            // Initialize must have set Behavior first; the base EnemyBehavior.Act does nothing.
            this.Behavior.Act();
        }

        /// <summary>
        /// Strategy for one enemy: a subclass names its model file and overrides Act, reaching the
        /// enemy through ControlTarget.
        /// </summary>
        public abstract class EnemyBehavior
        {
            protected EnemyBehavior()
            {
            }

            public Enemy ControlTarget
            {
                get;
                private set;
            }

            public abstract string ModelFilename
            {
                get;
            }

            /// <summary>
            /// Called by Enemy.Initialize; until then ControlTarget is null.
            /// </summary>
            public void Initialize(Enemy target)
            {
                ControlTarget = target;
            }

            public virtual void Act()
            {
            }
        }
    }
}
