	/*
	 * Holds one droppable object by handle until Drop puts it back into the level at a given
	 * position. StoreItem accepts only objects carrying the DROPPABLE interface, notifies them and
	 * replaces any earlier handle, and silently ignores other objects. Drop notifies the object,
	 * adds it to the level sorted immediately, then clears the handle, so a second Drop does
	 * nothing. Data saves the handle, and InitializeForLoad only restores the game reference.
	 */
	using Microsoft.Xna.Framework;
	using Monster.Engine;
	using Monster.SaveState;
	using Monster.Scene;

	namespace Monster.Gameplay.Objects.Components
	{
		public class ItemDrop : ISaveable
		{
			private GameSystem game;
			private Handle item;
			
			public ItemDrop() { }

			public ItemDrop Initialize(GameSystem game)
			{
				InitializeForLoad(game);
				return this;
			}

			public void InitializeForLoad(GameSystem game)
			{
				this.game = game;
			}

			public void StoreItem(GameObject gameObject)
			{
				if ((gameObject.interfaces & Interface.DROPPABLE) == Interface.DROPPABLE)
				{
					gameObject._Droppable_BeforeStore();
					item = new Handle(gameObject);
				}
			}

			public void Drop(Vector2 position)
			{
				var obj = item.Value;

				if (obj != null)
				{
					obj._Droppable_BeforeDrop(position);
					game.Level.AddObject(obj, ObjectSystemAssignMode.SORT_IMMEDIATELY);
					item = Handle.NULL;
				}
			}

			public class Data : DataModel<ItemDrop>
			{
				[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 7)]
				public Ref item;
				
				public override void OnSave(DataInstances instances, ItemDrop itemDrop)
				{
					this.SaveData(instances, itemDrop);
				}

				public override void OnLoad(DataInstances instances, GameSystem game, ItemDrop itemDrop)
				{
					this.LoadData(instances, game, itemDrop);
				}
			}
		}
	}
