/*
 * Serializable container holding a list of store inventory entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ConfiguracaoPipas
{
	public List<StoreInventory> Item = new List<StoreInventory>();
}
