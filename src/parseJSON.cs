/*
 * Plain holder for the promo JSON's title, ID and per-button title and image strings, which
 * Processjson fills.
 */
using System.Collections;


public class parseJSON 
{	
	
	public string 		title		= null;
	public string	 	id 			= null;
	public ArrayList 	but_title 	= null;
	public ArrayList 	but_image 	= null;
}
