using System.Collections;

public class XMLNodeList : ArrayList 
{
	public XMLNodeList()
	{
	}
	
	//Contract: only called when we *know* node list only contains nodes (not values)
	public XMLNode Pop() 
	{ 
		XMLNode current = null;
		current = (XMLNode)this[Count-1];
		// Remove deletes the first matching reference, which is a different entry if the same node
		// appears earlier in the list.
		Remove(current);
		return current;
	}
	public int Push( XMLNode item ) 
	{ 
		Add(item);
		// Returns the new count, not the item's index.
		return Count;
	} 
}
