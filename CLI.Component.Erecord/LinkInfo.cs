/*
 * Serializable pair of a link target and its web-address flag.
 */
using System;

namespace VELVIVEX.CLI.Component.Erecord
{
    [Serializable] 
    sealed class LinkInfo
    {
	    internal string linkLocation;
        internal bool   isWebLink;
    }
}
