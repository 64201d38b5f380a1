/*
 * Menu button that steps a StoreList backwards when up is set, otherwise forwards, step items per
 * touch.
 */
using UnityEngine;

public class ArrowListStore : MenuButton
{
	public StoreList storeList;

	public bool up = true;

	public int step = 1;

	private void Start()
	{
	}

	public override void OnTouch()
	{
		for (int i = 0; i < step; i++)
		{
			if (up)
			{
				storeList.Previous();
			}
			else
			{
				storeList.Next();
			}
		}
	}
}
