/*
 * Ordered containers of drawers that draw their items in ascending key order, so lower keys draw
 * first and end up underneath. The one-type-argument version can also derive a new key from the
 * largest existing key through Incrementer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorbetia.DxLib {
	public class DrawerList<OrderT> : IDrawer where OrderT : IComparable<OrderT> {
		public Func<OrderT, OrderT> Incrementer;
		private SortedList<OrderT, IDrawer> list;
		public DrawerList() {
			this.list = new SortedList<OrderT, IDrawer>();
		}
		public IDictionary<OrderT, IDrawer> List => this.list;
		public void Add( IDrawer drawer ) {
			if ( this.Incrementer == null ) {
				throw new InvalidOperationException( "Incrementerが設定されていません。引数が一つのDrawerList.Addを利用できません。" );
			}
			// With keys 0.0 and 2.5 and an Incrementer of x => x + 1, the new drawer gets key 3.5
			// and draws last; a key that is already present makes SortedList.Add throw.
			this.list.Add( Incrementer( list.Keys.Max() ), drawer );
		}
		public virtual void Draw() {
			foreach ( var item in list ) {
				item.Value.Draw();
			}
		}
	}
	public class DrawerList<OrderT, ItemT> : IDrawer where OrderT : IComparable<OrderT> where ItemT : IDrawer {
		public SortedList<OrderT, ItemT> List { get; protected set; }
		public DrawerList() {
			this.List = new SortedList<OrderT, ItemT>();
		}
		public virtual void Draw() {
			foreach ( var item in List ) {
				item.Value.Draw();
			}
		}
	}
}
