/*
 * Wraps a core IFolder on top of AbstractContentSurrogate and forwards each folder member to it.
 * These cover the parent and children, create and update flags, note updates, document lookup and
 * the owning workspace. Nothing is stored in this class, so the core supplies what Children and
 * GetFolderContents return and the value of IsLoaded.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class FolderSurrogate : AbstractContentSurrogate, IFolder 
	{
        public FolderSurrogate()
    	{    
    	}

    	public FolderSurrogate( IFolder core ) : base(core)
    	{
    	}

    	/// <summary>
    	/// The cast uses as, so a null or non-IFolder core makes every member throw
    	/// NullReferenceException.
    	/// </summary>
    	private IFolder getCore() 
        {
    		return core as IFolder;
    	}

        public IFolder Parent
        {
            get { return getCore().Parent; }
        }

        public IContent[] Children
        {
            // Children and GetFolderContents are two separate core members, and this wrapper does
            // not relate them.
            get { return getCore().Children;}
        }

        public PubsDeclaration? Declaration
        {
            // The property is nullable and gives null whenever the core holds no declaration
            // value.
            get { return getCore().Declaration; }
        }

        public Indexer Indexer
        {
            get { return getCore().Indexer; }
        }

        public bool CreateAllowed
        {
            get { return getCore().CreateAllowed; }
        }

        public bool FolderCreateAllowed
        {
            get { return getCore().FolderCreateAllowed; }
        }

        public bool FolderCFUpdateAllowed
        {
            get { return getCore().FolderCFUpdateAllowed; }
        }

        public IDocument FindDocument(string docID, string docName)
        {
            // Both the id and the name are passed on, so how they are matched is left to the core.
            return getCore().FindDocument(docID, docName);
        }

        public WSBResponse SetNote(string note)
        {
            // Unlike the document's SetNote, this one returns the core's response.
            return getCore().SetNote(note);
        }

        public IContent[] GetFolderContents()
        {
            return getCore().GetFolderContents();
        }

        public bool HasFolders
        {
            get { return getCore().HasFolders; }
        }

        public bool IsLoaded
        {
            get { return getCore().IsLoaded; }
        }

        public Dictionary<string,string> CustomFieldsList
        {
            get { return getCore().CustomFieldsList;}
        }

        public IWorkspace GetWorkspace()
        {
            return getCore().GetWorkspace();
        }
    }
}
