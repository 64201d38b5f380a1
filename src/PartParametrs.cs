/*
 * Gives each level part a sequential id on first read and, in SetUp, has each obstacle node take a
 * free chest of its type from ChestManager and set it up at the node. The counter is static and
 * shared by all parts, so ResetCounter starts numbering again from zero.
 */
using UnityEngine;
using System.Collections.Generic;

	public class PartLevel_ObstacleGeneration: MonoBehaviour
	{
			public ChestType type = ChestType.damage_crane;

			GameObject thisChest;

			public void SetUp()
			{
					if (type == ChestType.damage_crane)
						{
								// A node that already holds a chest keeps it, so repeated SetUp
								// calls take no more from the pool.
								if (thisChest != null)
								{
										return;
								}


								thisChest = SingletonBehaviour<ChestManager>.instance.GetFree(ChestType.damage_crane);

								// With no free chest the node stays empty, and a later SetUp can
								// try again.
								if (thisChest == null)
								{
										return;
								}

								thisChest.GetComponent<ChestBehaviour>().SetUpCrain(gameObject.transform);
						}
            
						if (type == ChestType.drum)
						{
								if (thisChest != null)
								{
										return;
								}


								thisChest = SingletonBehaviour<ChestManager>.instance.GetFree(ChestType.drum);

								if (thisChest == null)
								{
										return;
								}

								thisChest.GetComponent<ChestBehaviour>().SetUpDrum(gameObject.transform);
						}
					
					
			}
	}


public class PartParametrs : MonoBehaviour 
{
	private static int inicializedCount = 0;

	private bool setUp = false;

	public List<PartLevel_ObstacleGeneration> obstaclesGenerationNodes;

	int _id = -1;
	public int id
	{
		get 
		{ 
			// The first read with no id set takes the next number from the counter, and every read
			// returns that number. An explicit set bypasses the counter.
			if(!setUp)
			{
				_id = inicializedCount++;
				setUp = true;
			}

			return _id;
		}

		set 
		{
			setUp = true;
			_id = value; 
		}
	}

	
	public void SetUp()
	{
			foreach (PartLevel_ObstacleGeneration node in obstaclesGenerationNodes)
			{
					node.SetUp();
			}
	}

	public static void ResetCounter()
	{
		inicializedCount = 0;
	}
}
