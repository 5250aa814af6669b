/*
 * A plain tree node for a document entry: it holds a name, an id, a sprite name, a back reference
 * to its parent node and an untyped list of children. No member keeps the parent and child links
 * in step, so callers must set both sides themselves.
 */
using System.Collections;
using UnityEngine;

public class DocumentModel {

    private string mDocumentName;
    private string mDocumentId;
    private DocumentModel mParent;
    /// <summary>
    /// Starts null until assigned; as an ArrayList its elements come out as object and must be cast
    /// by the reader.
    /// </summary>
    private ArrayList mChildModel;
    private string mSpriteName;

    public string MDocumentName
    {
        get
        {
            return mDocumentName;
        }

        set
        {
            mDocumentName = value;
        }
    }

    public string MDocumentId
    {
        get
        {
            return mDocumentId;
        }

        set
        {
            mDocumentId = value;
        }
    }

    public DocumentModel MParent
    {
        get
        {
            return mParent;
        }

        set
        {
            mParent = value;
        }
    }

    public ArrayList MChildModel
    {
        get
        {
            return mChildModel;
        }

        set
        {
            mChildModel = value;
        }
    }

    public string MSpriteName
    {
        get
        {
            return mSpriteName;
        }

        set
        {
            mSpriteName = value;
        }
    }
}
