/*
 * Saves and restores the global list of object systems. When saving progress, only systems whose
 * main order is saved as progress are stored as references. On load in that mode the list is
 * rebuilt from those references, then LoadData runs and all systems are assigned.
 */
using Monster.SaveState;
using Monster.Engine;
using System.Collections.Generic;

namespace Monster.Scene
{
	public class GlobalObjectSystems : ObjectSystemContainer, ISaveable
	{

		public class Data : DataModel<GlobalObjectSystems>
		{
			[BindData( DataBindMode.POST_INIT, "Need to go after everything else" )]
			public RefList allSystems;

			public override void OnSave( DataInstances instances, GlobalObjectSystems realObject )
			{
				// In any other save mode allSystems is not filled here and only SaveData runs.
				if( instances.saveMode == LevelObjectSaveMode.SAVE_PROGRESS )
				{
					allSystems = new RefList();
					for( int i = 0, l = realObject.allSystems.Count; i < l; i++ )
					{
						ObjectSystem system = realObject.allSystems[i];
						if( system.mainOrder.IsSavedAsProgress() )
						{
							allSystems.Add( instances.Save( system ) );
						}
					}
				}
				SaveData( instances, realObject );
			}
			public override void OnLoad( DataInstances instances, GameSystem game, GlobalObjectSystems realObject )
			{
				// In other modes the existing list is kept unchanged.
				if( instances.saveMode == LevelObjectSaveMode.SAVE_PROGRESS )
				{
					realObject.allSystems = new List<ObjectSystem>();
					for( int i = 0, l = allSystems.Count; i < l; i++ )
					{
						Ref anObjectSystem = allSystems[i];
						realObject.allSystems.Add( instances.Load<ObjectSystem>( anObjectSystem ) );
					}
				}
				LoadData( instances, game, realObject );
				// Runs after the list is rebuilt and LoadData has finished.
				realObject.AssignAllSystems();
			}
		}

		public void InitializeForLoad( GameSystem game )
		{
			this.game = game;
			// nothing else to deserialize here... just the object lists
		}
	}
}
