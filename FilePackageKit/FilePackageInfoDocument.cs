/*
 * Holds a package info XML document whose root element carries the package metadata as attributes,
 * plus five in-memory file lists (content files with comment counts, baggage, added media,
 * resource and accepted files) that mirror child sections of that root. Load replaces the document
 * and then calls Cache, which rebuilds every list from the sections. Save calls Uncache, which
 * rewrites each section from the lists, and then writes the document to SourceUrl. Between a load
 * and a save the lists are what counts: edits made straight to the section elements through
 * Document are overwritten on Save. Metadata properties read and write the root attributes
 * directly, with no caching.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;

namespace TELTATRO.FilePackageKit
{
  /// <summary>
  ///  Package Info file
  /// </summary>
  /// <do_not_obfuscate />

  public class FilePackageInfoDocument: IFilePackageInfoDocument
  {

    #region Global State

    /// <summary>
    /// FilePackage Info Document (XmlDocument, Root, File, SubFolder)
    /// </summary>

    /// <do_not_obfuscate />

    public FilePackageInfoDocument ()
    {
      // Set up XML
      mDocument = new XmlDocument();
      // A new document has only the empty root element, so every metadata property reads from a
      // root with no attributes and all five lists start empty until a Load.
      mDocument.InnerXml = "<TorbeTraFilePackage/>";
    }
    #endregion

    #region IFilePackageInfoDocument Global Accessors

    /// <do_not_obfuscate />

    public Dictionary<IUrl, int> ContentFiles
    {
      get
      {
        // Returns the live dictionary held in the field, so changes made by a caller are what
        // Uncache writes on the next Save.
        return mContentFiles;
      }
    }

    /// <do_not_obfuscate />

    public UrlList BaggageFiles
    {
      get
      {
        // The list getters also hand out the stored lists themselves; adding to them directly
        // skips the ToUrl conversion that the Add methods apply.
        return mBaggageFiles;
      }
    }

    /// <do_not_obfuscate />

    public UrlList AddedMediaFiles
    {
      get
      {
        return mAddedMediaFiles;
      }
    }

    /// <do_not_obfuscate />

    public UrlList ResourceFiles
    {
      get
      {
        return mResourceFiles;
      }
    }

    /// <do_not_obfuscate />

    public UrlList AcceptedFiles
    {
      get
      {
        return mAcceptedFiles;
      }
    }

    /// <do_not_obfuscate />

    public IUrl BaseUrl
    {
      get
      {
        if (mSourceUrl == null)
        {
          return null;
        }

        // The folder containing the source file; it is null until SourceUrl is set or Load(IUrl)
        // runs.
        return mSourceUrl.ToFolder();
      }
    }

    /// <summary>
    ///   xml:lang attribute for the project or topic.
    /// </summary>

    /// <do_not_obfuscate />

    public String Language
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "xml:lang");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "xml:lang", value, true, null);
      }
    }

    /// <do_not_obfuscate />

    public IUrl SourceUrl
    {
      get
      {
        return mSourceUrl;
      }
      set
      {
        // Changing SourceUrl only redirects where Save writes and what BaseUrl returns; the
        // document is not reloaded.
        mSourceUrl = value;
      }
    }

    /// <summary>
    ///   XML document of this file package info file.
    /// </summary>

    /// <do_not_obfuscate />

    public XmlDocument Document
    {
      get
      {
        return mDocument;
      }
    }

    /// <summary>
    ///   Returns the root element of the file package info file (XmlNode "TorbeTraFilePackage").
    /// </summary>

    /// <do_not_obfuscate />

    public XmlNode Root
    {
      get
      {
        // Read from mDocument on each call, so after a Load it is the new document's element; a
        // node kept from before the Load belongs to the replaced document.
        return mDocument.DocumentElement;
      }
    }
    #endregion

    #region Submeta

    /// <summary> ProgramTitle </summary>
    /// <do_not_obfuscate />

    public String ProgramTitle
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "ProgramTitle");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "ProgramTitle", value, true, null);
      }
    }

    /// <summary> ProgramVersion </summary>
    /// <do_not_obfuscate />

    public String ProgramVersion
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "ProgramVersion");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "ProgramVersion", value, true, null);
      }
    }

    /// <summary> ProductName </summary>
    /// <do_not_obfuscate />

    public String ProductName
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "ProductName");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "ProductName", value, true, null);
      }
    }

    /// <summary> ProductVersion </summary>
    /// <do_not_obfuscate />

    public String ProductVersion
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "ProductVersion");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "ProductVersion", value, true, null);
      }
    }

    /// <summary> Message </summary>
    /// <do_not_obfuscate />

    public String Message
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "Message");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "Message", value, true, null);
      }
    }

    /// <summary> Author </summary>
    /// <do_not_obfuscate />

    public String Author
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "Author");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "Author", value, true, null);
      }
    }

    /// <summary> ReturnDate </summary>
    /// <do_not_obfuscate />

    public DateTime ReturnDate
    {
      get
      {
        // Dates are root attributes like the strings, written through the DateTime overload of
        // SetAttribute.
        return XmlNodeWrapper.GetAttributeDateTime(Root, "ReturnDate");
      }
      set
      {
        XmlNodeWrapper.SetAttribute(Root, "ReturnDate", value);
      }
    }

    /// <summary> SendDate </summary>
    /// <do_not_obfuscate />

    public DateTime SendDate
    {
      get
      {
        return XmlNodeWrapper.GetAttributeDateTime(Root, "SendDate");
      }
      set
      {
        XmlNodeWrapper.SetAttribute(Root, "SendDate", value);
      }
    }

    /// <do_not_obfuscate />

    public String Reviewer
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "Reviewer");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "Reviewer", value, true, null);
      }
    }

    /// <summary> ReviewerAddress </summary>
    /// <do_not_obfuscate />

    public String ReviewerAddress
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "ReviewerAddress");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "ReviewerAddress", value, true, null);
      }
    }

    /// <summary> ReviewerMessage </summary>
    /// <do_not_obfuscate />

    public String ReviewerMessage
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "ReviewerMessage");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "ReviewerMessage", value, true, null);
      }
    }
    #endregion

    #region Miscellaneous

    /// <summary> OriginalPath </summary>
    /// <do_not_obfuscate />

    public String OriginalPath
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "OriginalPath");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "OriginalPath", value, true, null);
      }
    }

    /// <summary> ReturnAddress </summary>
    /// <do_not_obfuscate />

    public String ReturnAddress
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "ReturnAddress");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "ReturnAddress", value, true, null);
      }
    }

    /// <summary> SourceProject </summary>
    /// <do_not_obfuscate />

    public String SourceProject
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "SourceProject");
      }
      set
      {
        XmlNodeWrapper.SetAttributeString(Root, "SourceProject", value, true, null);
      }
    }

    /// <summary> Category1 </summary>
    /// <do_not_obfuscate />

    public String Category1
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "Category1");
      }
      set
      {
        // The three category setters call SetAttribute with only a value, unlike the other string
        // properties, which pass the extra arguments to SetAttributeString.
        XmlNodeWrapper.SetAttribute(Root, "Category1", value);
      }
    }

    /// <summary> Category2 </summary>
    /// <do_not_obfuscate />

    public String Category2
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "Category2");
      }
      set
      {
        XmlNodeWrapper.SetAttribute(Root, "Category2", value);
      }
    }

    /// <summary> Category3 </summary>
    /// <do_not_obfuscate />

    public String Category3
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "Category3");
      }
      set
      {
        XmlNodeWrapper.SetAttribute(Root, "Category3", value);
      }
    }

    /// <summary>
    /// ConditionalExpression
    /// </summary>

    /// <do_not_obfuscate />

    public String ConditionalExpression
    {
      get
      {
        // This getter and VariableTarget pass string.Empty as the default value, unlike the other
        // getters, which use the overload without one.
        return XmlNodeWrapper.GetAttributeString(Root, "ConditionalExpression", string.Empty);
      }
      set
      {
        XmlNodeWrapper.SetAttribute(Root, "ConditionalExpression", value);
      }
    }

    /// <summary>
    ///   Target for the selected variable to be applied to.
    /// </summary>
    /// <do_not_obfuscate/>
    public string VariableTarget
    {
      get
      {
        return XmlNodeWrapper.GetAttributeString(Root, "VariableTarget", string.Empty);
      }
      set
      {
        XmlNodeWrapper.SetAttribute(Root, "VariableTarget", value);
      }
    }
    #endregion

    #region Local Variables

    /// <summary>
    /// Maps each content file to its comment count; keys are compared by the dictionary's equality
    /// on IUrl, so two URLs that do not compare equal stay as separate entries.
    /// </summary>
    internal Dictionary<IUrl, int> mContentFiles = new Dictionary<IUrl, int> ();
    /// <summary>
    /// The four UrlLists are kept free of repeats by AddUnique, both in the Add methods and in
    /// Cache.
    /// </summary>
    internal UrlList mBaggageFiles = new UrlList();
    internal UrlList mAddedMediaFiles = new UrlList();
    internal UrlList mResourceFiles = new UrlList();
    internal UrlList mAcceptedFiles = new UrlList();
    /// <summary>
    /// Where Save writes, and the base for BaseUrl; the stream Load passes it on but does not
    /// change it.
    /// </summary>
    internal IUrl    mSourceUrl;
    internal XmlDocument mDocument;
    #endregion

    #region IFilePackageInfoDocument Methods

    /// <do_not_obfuscate />

    public void Load (IUrl url)
    {
      // The new document replaces the old one, so root attributes set before the load are lost,
      // not merged.
      mDocument = new XmlDocument();
      XmlDocumentWrapper.Load(mDocument, url);
      // Save and BaseUrl go by the file loaded.
      mSourceUrl = url;

      // Cache must run after the document is in place, since it reads the sections from Root; it
      // clears each list first, so entries added before the load are dropped.
      Cache();
    }

    /// <do_not_obfuscate />

    public void Load (System.IO.Stream stream)
    {
      mDocument = new XmlDocument();
      // The current mSourceUrl is passed along and kept, so a later Save writes to whatever
      // SourceUrl was set before this call; if none was set it is null here.
      XmlDocumentWrapper.Load(mDocument, mSourceUrl, stream);

      Cache();
    }

    /// <do_not_obfuscate />

    public void Save()
    {
      // Uncache must come first so the written XML carries the current lists; without it the file
      // would hold the sections as they stood at load time.
      Uncache();
      XmlDocumentWrapper.Save(mDocument, mSourceUrl);
    }

    /// <do_not_obfuscate />

    public void AddBaggageFile (IUrl url)
    {
      // The stored item is url.ToUrl(), and Uncache enumerates these lists as Url; AddNewMediaFile
      // and AddResourceFile store the same way.
      mBaggageFiles.AddUnique(url.ToUrl());
    }

    /// <do_not_obfuscate />

    public void AddContentFile (IUrl url, int commentCount)
    {
      // A repeated add overwrites the count rather than throwing: adding the same url with 2 and
      // then 5 leaves 5. The key is the IUrl as given, without ToUrl.
      if (mContentFiles.ContainsKey(url))
      {
        mContentFiles[url] = commentCount;
      }
      else
      {
        mContentFiles.Add(url, commentCount);
      }
    }

    /// <do_not_obfuscate />

    public void AddNewMediaFile (IUrl url)
    {
      mAddedMediaFiles.AddUnique(url.ToUrl());
    }

    /// <do_not_obfuscate />

    public void AddResourceFile (IUrl url)
    {
      mResourceFiles.AddUnique(url.ToUrl());
    }

    #endregion

    #region Uncashing and Caching

    /// <do_not_obfuscate />

    protected void Uncache ()
    {
      // Each section is found or created with AcquireChild and emptied before it is refilled, so
      // an empty list yields an empty section instead of leftover entries from the loaded file.
      XmlNode node;

      // baggage
      node = XmlNodeWrapper.AcquireChild(Root, "Baggage");
      node.InnerXml = "";
      foreach (Url baggageFile in mBaggageFiles)
      {
        // Each entry becomes one File child element whose Source attribute is the URL's text.
        XmlNode child = XmlNodeWrapper.AddChild(node, "File", false, null);
        XmlNodeWrapper.SetAttribute(child, "Source", baggageFile.ToString());
      }

      // content
      node = XmlNodeWrapper.AcquireChild(Root, "Content");
      node.InnerXml = "";
      foreach (KeyValuePair<IUrl, int> cont in mContentFiles)
      {
        XmlNode child = XmlNodeWrapper.AddChild(node, "File", false, null);
        XmlNodeWrapper.SetAttribute(child, "Source", cont.Key.ToString());
        // An entry of (url, 3) becomes a File element with Source set to the URL text and
        // CommentCount set to "3".
        XmlNodeWrapper.SetAttribute(child, "CommentCount", cont.Value.ToString());
      }

      // AddedMedia
      node = XmlNodeWrapper.AcquireChild(Root, "AddedMedia");
      node.InnerXml = "";
      foreach (Url addedMediaFile in mAddedMediaFiles)
      {
        XmlNode child = XmlNodeWrapper.AddChild(node, "File", false, null);
        XmlNodeWrapper.SetAttribute(child, "Source", addedMediaFile.ToString());
      }

      // ResourceFiles
      node = XmlNodeWrapper.AcquireChild(Root, "ResourceFiles");
      node.InnerXml = "";
      foreach (Url resourceFile in mResourceFiles)
      {
        XmlNode child = XmlNodeWrapper.AddChild(node, "File", false, null);
        XmlNodeWrapper.SetAttribute(child, "Source", resourceFile.ToString());
      }

      // AcceptedFiles
      node = XmlNodeWrapper.AcquireChild(Root, "AcceptedFiles");
      node.InnerXml = "";
      foreach (Url acceptedFile in mAcceptedFiles)
      {
        XmlNode child = XmlNodeWrapper.AddChild(node, "File", false, null);
        XmlNodeWrapper.SetAttribute(child, "Source", acceptedFile.ToString());
      }
    }

    /// <do_not_obfuscate />

    protected void Cache ()
    {
      // Each list is cleared before its section is read, and a missing section leaves that list
      // empty; text and other non-element children are skipped, as is any element whose Source is
      // missing or empty.
      XmlNode node;

      // baggage
      mBaggageFiles.Clear();
      node = XmlNodeWrapper.LookupChild(Root, "Baggage");
      if (node != null)
      {
        foreach (XmlNode child in node.ChildNodes)
        {
          if (child is XmlElement)
          {
            String s = XmlNodeWrapper.GetAttributeString(child, "Source");
            if (!string.IsNullOrEmpty(s))
              {
                // UriKind.RelativeOrAbsolute lets a stored Source be either a relative or an
                // absolute URL.
                Url url = new Url(s, UrlParseOptions.None, UriKind.RelativeOrAbsolute);
                mBaggageFiles.AddUnique(url);
              }
          }
        }
      }

      // content
      mContentFiles.Clear();
      node = XmlNodeWrapper.LookupChild(Root, "Content");
      if (node != null)
      {
        foreach (XmlNode child in node.ChildNodes)
        {
          if (child is XmlElement)
          {
            String s = XmlNodeWrapper.GetAttributeString(child, "Source");
            if (!string.IsNullOrEmpty(s))
              {
                // CommentCount is read only for entries that have a non-empty Source.
                int commentCount = XmlNodeWrapper.GetAttributeInt(child, "CommentCount");
                Url url = new Url(s, UrlParseOptions.None, UriKind.RelativeOrAbsolute);
                // A repeated Source keeps the last count, as AddContentFile does.
                mContentFiles[url] = commentCount;
              }
          }
        }
      }

      // AddedMedia
      mAddedMediaFiles.Clear();
      node = XmlNodeWrapper.LookupChild(Root, "AddedMedia");
      if (node != null)
      {
        foreach (XmlNode child in node.ChildNodes)
        {
          if (child is XmlElement)
          {
            String s = XmlNodeWrapper.GetAttributeString(child, "Source");
            if (!string.IsNullOrEmpty(s))
            {
              Url url = new Url(s, UrlParseOptions.None, UriKind.RelativeOrAbsolute);
              // AddUnique drops a Source that appears more than once in the section.
              mAddedMediaFiles.AddUnique(url);
            }
          }
        }
      }

      // ResourceFiles
      mResourceFiles.Clear();
      node = XmlNodeWrapper.LookupChild(Root, "ResourceFiles");
      if (node != null)
      {
        foreach (XmlNode child in node.ChildNodes)
        {
          if (child is XmlElement)
          {
            String s = XmlNodeWrapper.GetAttributeString(child, "Source");
            if (!string.IsNullOrEmpty(s))
            {
              Url url = new Url(s, UrlParseOptions.None, UriKind.RelativeOrAbsolute);
              mResourceFiles.AddUnique(url);
            }
          }
        }
      }

      // AcceptedFiles
      mAcceptedFiles.Clear();
      node = XmlNodeWrapper.LookupChild(Root, "AcceptedFiles");
      if (node != null)
      {
        foreach (XmlNode child in node.ChildNodes)
        {
          if (child is XmlElement)
          {
            String s = XmlNodeWrapper.GetAttributeString(child, "Source");
            if (!string.IsNullOrEmpty(s))
            {
              Url url = new Url(s, UrlParseOptions.None, UriKind.RelativeOrAbsolute);
              // Accepted files come back only through Cache, since no Add method exists for this
              // list; callers otherwise fill it through AcceptedFiles.
              mAcceptedFiles.AddUnique(url);
            }
          }
        }
      }
    }

    #endregion
  }
}
