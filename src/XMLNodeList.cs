using System.Collections;

public class XMLNodeList : ArrayList 
{
	public XMLNodeList()
	{
	}
	
	//Contract: only called when we *know* node list only contains nodes (not values)
	public XMLNode Pop() 
	{ 
		XMLNode current = (XMLNode)this[Count-1];
		// Takes off the last entry itself, even if the same node appears earlier in the list.
		RemoveAt(Count-1);
		return current;
	}
	public int Push( XMLNode item ) 
	{ 
		Add(item);
		// Returns the new count, not the item's index.
		return Count;
	} 
}
