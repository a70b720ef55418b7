/*
 * Checks connectivity by opening a stream to a web address, returning false on any exception.
 */
using UnityEngine;
using System.Net;

public class CNetwork 
{
	public static bool HasInternet()
	{
		try
		{
			using (var client = new WebClient())
			{
				using (var stream = client.OpenRead("http://www.google.com"))
				{
					return true;
				}
			}
		}
		catch
		{
			return false;
		}
	}
}
