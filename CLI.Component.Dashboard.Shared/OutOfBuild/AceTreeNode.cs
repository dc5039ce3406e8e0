/*
 * Builds a serializable tree of nodes, each with a text label, an arbitrary tag, a visibility flag
 * and an ordered list of children. Children are stored untyped and cast back on read through
 * GetChild, which cloning and merging use to walk the tree. Merge combines trees by matching
 * children on Text, recursing into matches and attaching unmatched subtrees by reference.
 */
using System;
using System.Collections.Generic;

using System.Collections;

[Serializable]
public class AceTreeNode
{
    #region internal nodes
    private ArrayList internalNodesList;
    #endregion

    #region default constructor
    public AceTreeNode( )
    {
        internalNodesList = new ArrayList( );
        this.Text = "";
        this.Tag = null;
    }
    public AceTreeNode( string i_Text, Object i_Tag )
    {
        internalNodesList = new ArrayList( );
        this.Text = i_Text;
        this.Tag = i_Tag;
    }
    public AceTreeNode GetChild( int index )
    {
        // An index at or past ChildCount returns null instead of throwing.
        if ( index >= this.ChildCount )
        {
            return null;
        }
        return ( (AceTreeNode)internalNodesList[index] );
    }
    #endregion
    #region "Behavior" methods
    /// <summary>
    /// Children are copied recursively, but Tag is assigned by reference, so clones share tag
    /// objects. Visible is not copied, so clones start at false.
    /// </summary>
    public AceTreeNode Clone( )
    {
        AceTreeNode rv = new AceTreeNode( );
        rv.Text = this.Text;
        rv.Tag = this.Tag;
        for ( int i = 0 ; i < this.ChildCount ; i++ )
        {
            rv.AddChild( this.GetChild( i ).Clone( ) );
        }
        return rv;
    }
    /// <summary>
    /// toMergeIn is treated as a child candidate of this node. If this has children A and B, and
    /// toMergeIn is A with child C, then C is merged into the first existing A. An unmatched node
    /// is attached itself, not a copy, so the two trees then share it.
    /// </summary>
    public void Merge( AceTreeNode toMergeIn )
    {
        for ( Int32 x = 0 ; x < this.ChildCount ; x++ )
        {
            // look for a node with the same Text
            if ( toMergeIn.Text == this.GetChild( x ).Text )
            {
                // this node exists in this child
                AceTreeNode treeNodeWeAreMergingInto = this.GetChild( x );
                for ( Int32 y = 0 ; y < toMergeIn.ChildCount ; y++ )
                {
                    // recursively merge your children
                    treeNodeWeAreMergingInto.Merge( toMergeIn.GetChild( y ) );
                }
                // since they already had a child with this name, get out of here
                return;
            }
        }
        // if you haven't returned yet, then your toMerge node name didn't exist here
        this.AddChild( toMergeIn );

    }
    public void Clear( )
    {
        // Visible keeps its value.
        internalNodesList.Clear( );
        this.Tag = null;
        this.Text = "";
    }
    public void AddChild( AceTreeNode toAdd )
    {
        internalNodesList.Add( toAdd );
    }
    public void RemoveChild( AceTreeNode toRemove )
    {
        internalNodesList.Remove( toRemove );
    }
    public void RemoveChild( int index )
    {
        internalNodesList.RemoveAt( index );
    }
    #endregion


    #region Properties
    public int ChildCount
    {
        get
        {
            return this.internalNodesList.Count;
        }
    }
    private String _Text;
    public String Text
    {
        get { return _Text; }
        set { _Text = value; }
    }

    private Object _Tag;
    public Object Tag
    {
        get { return _Tag; }
        set { _Tag = value; }
    }

    private Boolean _Visible = false;
    public Boolean Visible
    {
        get { return _Visible; }
        set { _Visible = value; }
    }
    #endregion
}
