using System;
using System.Collections.Generic;

[Serializable()]
public class AceTreeNode
{
    public AceTreeNode()
    {
        internalNodesList = new System.Collections.ArrayList();
        Text = "";
        PersistentText = "";
        Tag = null;
    }

    public AceTreeNode(string i_Text, string i_PersistentText, object i_Tag)
    {
        internalNodesList = new System.Collections.ArrayList();
        Text = i_Text;
        PersistentText = i_PersistentText;
        Tag = i_Tag;
    }

    public AceTreeNode GetChild(int index)
    {
        // Indices at or past ChildCount return null rather than throwing, but a negative index
        // still throws from the ArrayList.
        if (index >= ChildCount)
        {
            return null;
        }
        return (AceTreeNode)internalNodesList[index];
    }

    public AceTreeNode Clone()
    {
        // Children are copied recursively, but Tag is copied by reference, so the clone and the
        // original share one Tag object.
        AceTreeNode cloned = new AceTreeNode();

        cloned.Text = Text;
        cloned.PersistentText = PersistentText;
        cloned.Tag = Tag;

        for (int i = 0; i < ChildCount; i++)
        {
            cloned.AddChild(GetChild(i).Clone());
        }
        return cloned;
    }

    /// <summary>
    /// Finds the first child whose Text equals toMergeIn's Text and merges toMergeIn's children
    /// into it recursively; e.g. merging A{C} into a node with children A{B} gives A{B,C}.
    /// </summary>
    public void Merge(AceTreeNode toMergeIn)
    {
        for (int i = 0; i < ChildCount; i++)
        {
            if (toMergeIn.Text == GetChild(i).Text)
            {
                AceTreeNode child = GetChild(i);
                for (int j = 0; j < toMergeIn.ChildCount; j++)
                {
                    child.Merge(toMergeIn.GetChild(j));
                }
                // The matched child keeps its own Tag and PersistentText; only the first match is
                // merged.
                return;
            }
        }
        // With no match, toMergeIn itself is attached rather than a copy, so later changes to it
        // show in this tree.
        AddChild(toMergeIn);
    }

    public void Clear()
    {
        internalNodesList.Clear();
        Tag = null;
        Text = "";
        PersistentText = "";
    }

    public void AddChild(AceTreeNode toAdd)
    {
        internalNodesList.Add(toAdd);
    }

    public void RemoveChild(AceTreeNode toRemove)
    {
        // ArrayList.Remove uses Equals, which this class does not override, so only this exact
        // instance is removed, and a missing node is ignored.
        internalNodesList.Remove(toRemove);
    }

    public void RemoveChild(int index)
    {
        internalNodesList.RemoveAt(index);
    }

    public int ChildCount
    {
        get
        {
            return internalNodesList.Count;
        }
    }

    /// <summary>
    /// GetChild casts every entry, so the list must hold only AceTreeNode instances.
    /// </summary>
    private System.Collections.ArrayList internalNodesList;

    private string _PersistentText;
    public string PersistentText
    {
        get { return _PersistentText; }
        set { _PersistentText = value; }
    }

    private string _Text;
    public string Text
    {
        get { return _Text; }
        set { _Text = value; }
    }

    private object _Tag;
    public object Tag
    {
        get { return _Tag; }
        set { _Tag = value; }
    }

    private bool _Visible;
    public bool Visible
    {
        get { return _Visible; }
        set { _Visible = value; }
    }
}
