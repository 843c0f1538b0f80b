using UnityEngine;
using System.Collections;

/// <summary>
/// A node's key maps to a string value, a nested XMLNode, or an XMLNodeList of repeated children.
/// </summary>
public class XMLNode : Hashtable
{
	public XMLNode()
	{
	}
	
	public XMLNodeList GetNodeList(string path) { return GetObject(path) as XMLNodeList; }
	
	public XMLNode GetNode(string path) { return GetObject(path) as XMLNode; }
	
	public string GetValue(string path) { return GetObject(path) as string; }
	
	private object GetObject(string path)
	{
		// The path is split on '>', with a number after a list name selecting an item, as in
		// "root>item>0>name".
		string [] nodes = path.Split('>');
		
		XMLNode current = this; //Will always be an XMLNode
		XMLNodeList currentList = null; //Will be an XMLNodeList if we hit a node array
		bool inNodeArray = false;
		
		for ( int i = 0; i < nodes.Length; ++i ) 
		{
			//If previous lookup iteration discovered a list
			if ( inNodeArray ) 
			{
				// A non-numeric part throws here, and an index beyond the list throws as well.
				current = (XMLNode)currentList[int.Parse(nodes[i])];
				inNodeArray = false;
				continue;
			}
			
			//Look up path element in current element
			object o = current[ nodes[i] ];
			
			if ( o is ArrayList ) //if this is a node array (list of XMLNodes)...
			{
				currentList = (XMLNodeList)o;
				inNodeArray = true; //Next iteration we will inspect the list
			}
				
			else //if this is anything else, we are not traversing a list of nodes
			{
				// A non-list value met before the end of the path is returned early; the error
				// path text is built but not used.
				if (i != nodes.Length-1) 
				{
					// Error. We don't want to throw exception to make sure we can
					// always load a scene.
					string error = string.Empty;
					for ( int j = 0; j <= i; j++ )
						error += ">" + nodes[ j ];
				}
				
				return o;
			}
		}
		
		//Return either an XMLNodeList or an XMLNode
		return inNodeArray? currentList : current;
	}
}
