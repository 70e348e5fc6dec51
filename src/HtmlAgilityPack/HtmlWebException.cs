/*
 * An exception type that carries only a message and hands it to Exception.
 */
using System;

namespace HtmlAgilityPack
{
	public class HtmlWebException : Exception
	{
	    public HtmlWebException(string message) : base(message)
		{
		}
	}
}
