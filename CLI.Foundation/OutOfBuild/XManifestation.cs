/*
 * Loads and saves a program manifest as XML: an ace root with a major version, over a nested tree
 * of programs, components, castes, aspects, assemblies, resources and helps. Reading makes one
 * forward pass with XmlTextReader and tracks element depth. Each start element goes to the handler
 * chosen by its parent's depth, which builds the object and adds it under the parent. The parent
 * is found through index cursors and the L1 to L3 markers, instance fields that one handler sets
 * and the next-depth handler reads, so elements must be met in document order. Writing walks the
 * object tree through nested Write_ methods using the same names.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public sealed class XManifestation : XManifest
	{
		private enum L1Nodes {Component, Assembly};
		private enum L2Nodes {Caste, Assembly};
		private enum L3Nodes {Aspect, Assembly};
		/// <summary>
		/// Each handler sees the reader on a start element and returns whether parsing goes on;
		/// false stops the loop and the read reports failure.
		/// </summary>
		private delegate bool XML_Read_Handler(XmlTextReader reader);
		/// <summary>
		/// Element names are compared after ToLower, so these must stay lowercase to match;
		/// attribute names go to GetAttribute unchanged and must match the file exactly.
		/// </summary>
		private const string ACE			= "ace";
		private const string ACE_VERSION	= "version";
		private const string PROGRAM		= "program";
		/// <summary>
		/// Set by AddTo1 to the kind of the latest component or assembly opened at depth 2; AddTo2
		/// reads it to place resources and helps found at depth 3.
		/// </summary>
		private L1Nodes L1;

		private const string COMPONENT		= "component";
		private const string CASTE			= "caste";
		private const string ASPECT			= "aspect";
		private const string ASSEMBLY		= "assembly";
		private const string RESOURCE		= "resource";
		private const string HELP			= "help";

		/// <summary>
		/// Set by AddTo2 for a caste or assembly at depth 3; AddTo3 uses it to place resources and
		/// helps at depth 4.
		/// </summary>
		private L2Nodes L2;

		private const string XCOMPONENT_SHELL		= "shell";

		private const string XCOMMON_NAME			= "name";
		private const string XCOMMON_FILE			= "file";
		private const string XCOMMON_AUTHOR			= "author";
		private const string XCOMMON_URL			= "url";
		private const string XCOMMON_VERSION		= "version";

		private const string XRESOURCE_LANGUAGE		= "language";
		private const string XRESOURCE_REGION		= "region";
		private const string XRESOURCE_BRAND		= "brand";

		/// <summary>
		/// Set by AddTo3 for an aspect or assembly at depth 4; AddTo4 uses it to place resources
		/// and helps at depth 5.
		/// </summary>
		private L3Nodes L3;

		/// <summary>
		/// local support
		/// </summary>
		private int program		= -1;
		/// <summary>
		/// These cursors, with program above, keep what the latest Add returned at each kind of
		/// node and are passed to Get to reach the parent; -1 means nothing has been added yet.
		/// </summary>
		private int component	= -1;
		private int caste		= -1;
		private int aspect		= -1;
		private int assembly	= -1;
		private int resource	= -1;
		private int help		= -1;

		public XManifestation()
		{
		}

		/// <summary>
		/// handlers[i] serves elements at depth i + 1: a program at depth 1 goes to AddTo0, while
		/// an assembly under an aspect, at depth 5, goes to AddTo4.
		/// </summary>
		public override bool Read(string manifestFileName_)
		{
			XML_Read_Handler root	= new XML_Read_Handler(MakeRoot);
			XML_Read_Handler[] handlers	= new XML_Read_Handler[]
			{
				new XML_Read_Handler(AddTo0),
				new XML_Read_Handler(AddTo1),
				new XML_Read_Handler(AddTo2),
				new XML_Read_Handler(AddTo3),
				new XML_Read_Handler(AddTo4)
			};

			return Read(manifestFileName_, root, handlers);
		}

		public override bool Write(string manifestFileName_)
		{
			bool isGood = false;

			XmlTextWriter xtw = null;

			try
			{
				// A parameterless UTF8Encoding emits no byte order mark, so the file begins
				// directly with the XML declaration.
				xtw = new XmlTextWriter(manifestFileName_, new UTF8Encoding());

				xtw.Formatting = Formatting.Indented;
				xtw.Indentation = 1;
				xtw.IndentChar = ' ';

				/* write start prolog "<?xml version="1.0" encoding="UTF-8"?>" */
				xtw.WriteStartDocument();

				xtw.WriteStartElement(ACE);
				// Attributes must be written while the start tag is still open, before any child
				// element; MakeRoot reads this value back as the major version.
				xtw.WriteAttributeString(ACE_VERSION, MajorVersion.ToString());
				{
					Write_Programs(xtw, this.Programs);
				}
				xtw.WriteEndElement();

				xtw.WriteEndDocument();

				xtw.Flush();

				isGood = true;

			}
			catch (Exception exc)
			{
				// Any writer or I/O failure is logged and turned into a false result; the finally
				// block still closes the file.
				LOG.Foundation.Services.LogError("Write: " + exc);
			}
			finally
			{
				if (null != xtw)
					xtw.Close();

				xtw = null;
			}

			return isGood;
		}			   

		public override bool Scan(string path_)
		{
			return true;
		}

		/// <summary>
		/// level is the depth of the deepest element still open, -1 before the root; a normal step
		/// into a child has depth equal to level + 1.
		/// </summary>
		private bool Read(string filename_, XML_Read_Handler root_, XML_Read_Handler[] handlers_)
		{
			bool isGood	= false;
			bool readFurther	= true;
			int level	= -1;
			int depth	= 0;
			XmlTextReader reader = new XmlTextReader(filename_);
			// With no resolver, external DTDs or entities named in the file are not fetched.
			reader.XmlResolver = null;

			try
			{
				// Whitespace, comments and other node types fall through the switch untouched; the
				// loop ends when a handler returns false or the input runs out.
				while (readFurther & !(null == reader) & reader.Read())
				{
					depth = reader.Depth;

					switch(reader.NodeType)
					{
						case XmlNodeType.Element:

							if (0 == depth)
							{
								/* #### __root__ __node__ */
								if (-1 != level)
								{
									LOG.Foundation.Services.LogError("More than 1 root node in " + filename_);
									readFurther = false;
								}

								readFurther = root_(reader);
								// Only a readable root marks the read as good. Later handler
								// failures stop the loop and clear isGood after it.
								isGood = readFurther;
								level = 0;
								
							}
							else
							{
								if (depth > level)
								{
									if (depth > level + 1)
									{
										LOG.Foundation.Services.LogError("Unexpected grandchild " + depth + " node for depth " + level + " in " + filename_);
										readFurther = false;
									}

									// The handler is picked by the parent's level. Example: ace
									// sets level 0; a program at depth 1 runs handlers_[0] and
									// level becomes 1; a component at depth 2 runs handlers_[1].
									// An element at depth 6 would index past the five handlers and
									// throw.
									readFurther = handlers_[level](reader);
									level = depth;
								}
								else
								{
									// A start element at or above the open level means level has
									// drifted from the reader's depth, so the read is stopped.
									LOG.Foundation.Services.LogError("Missing element ending for node " + level + " processing " + depth + " in " + filename_);
									readFurther = false;
								}
							}
							break;

						case XmlNodeType.EndElement:
							// Closing an element returns level to its parent's depth so the next
							// sibling again arrives at level + 1.
							level--;
							break;
					}

					// Self-closing elements produce no EndElement node, so they are closed here.
					// Example: an empty component at depth 2 sets level 2, then this drops it back
					// to 1.
					if (reader.IsEmptyElement) 
						level--;
				}

				isGood = isGood && readFurther;
			}
			catch (Exception exc)
			{
				// Reached by XmlException on malformed input, the handler index overflow and
				// anything a handler throws, such as a missing attribute; all of these mark the
				// read as failed.
				LOG.Foundation.Services.LogError("Read (l:" + level + ",c:" + depth + "): " + exc.Message);
				isGood = false;
			}
			finally
			{
				reader.Close();
				reader = null;
			}

			return isGood;
		}

		/// <summary>
		/// Accepts only an ace root, in any case, with a parseable version. A missing version makes
		/// int.Parse throw, which is logged; a root with no attributes at all returns false
		/// silently.
		/// </summary>
		private bool MakeRoot(XmlTextReader reader_)
		{
			bool readFurther = false;

			if (reader_.Name.ToLower().Equals(ACE))
			{
				if (reader_.HasAttributes)
				{
					try
					{
						_MajorVersion = int.Parse(reader_.GetAttribute(ACE_VERSION));
						readFurther = true;
					}
					catch (Exception exc)
					{
						LOG.Foundation.Services.LogError("MakeRoot: " + exc.Message);
					}
				}
			}
			else
			{
				LOG.Foundation.Services.LogError("Wrong root node: " + reader_.Name);
			}

			return readFurther;
		}

		/// <summary>
		/// Only program is valid at depth 1; any other name leaves readFurther false and ends the
		/// read.
		/// </summary>
		private bool AddTo0(XmlTextReader reader_)
		{
			XCommon c;
			bool readFurther = false;

			switch(reader_.Name.ToLower())
			{

				case PROGRAM:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						program = this.Programs.Add(new XProgram(c));

					break;

			}

			return readFurther;
		}

		/// <summary>
		/// Handles depth 2 under the current program. Component and assembly set L1 for their
		/// children; resource and help leave L1 unchanged.
		/// </summary>
		private bool AddTo1(XmlTextReader reader_)
		{
			XCommon c;
			bool readFurther = false;
			
			switch(reader_.Name.ToLower())
			{	 
				case COMPONENT:
					L1 = L1Nodes.Component;

					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						// A component without a shell attribute makes ToLower throw, and Read's
						// catch turns that into a failed read.
						string shellstring = reader_.GetAttribute(XCOMPONENT_SHELL).ToLower();
						// Any value other than console or manual, for example windows, leaves
						// shell at the enum's zero value.
						ShellType shell = 0;

						if (shellstring.Equals(ShellType.Console.ToString().ToLower()))
						{
							shell = ShellType.Console;
						}
						else
						{
							if (shellstring.Equals(ShellType.Manual.ToString().ToLower()))
								shell = ShellType.Manual;
						}
						
						component = this.Programs.Get(program).Components.Add(new XComponent(shell, c));
					}
					break;
						
				case ASSEMBLY:
					// assembly is one cursor for every depth: it indexes whichever collection the
					// latest assembly element was added to, here the program's.
					L1 = L1Nodes.Assembly;

					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						assembly = this.Programs.Get(program).Assemblies.Add(new XAssembly(c));

					break;

				case RESOURCE:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						// These copies sit outside GetXCommon's try, so a missing language, region
						// or brand throws and ends the read through Read's catch.
						string language = string.Copy(reader_.GetAttribute(XRESOURCE_LANGUAGE));
						string region	= string.Copy(reader_.GetAttribute(XRESOURCE_REGION));
						string brand	= string.Copy(reader_.GetAttribute(XRESOURCE_BRAND));

						resource = this.Programs.Get(program).Resources.Add(new XResource(language, region, brand, c));
					}

					break;

				case HELP:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						help = this.Programs.Get(program).Helps.Add(new XHelp(c));

					break;

			}

			return readFurther;
		}

		/// <summary>
		/// Handles depth 3: castes and assemblies always go to the current component, while
		/// resources and helps go to the depth-2 parent named by L1.
		/// </summary>
		private bool AddTo2(XmlTextReader reader_)
		{
			XCommon c;
			bool readFurther = false;
			
			switch(reader_.Name.ToLower())
			{
				case CASTE:
					L2 = L2Nodes.Caste;

					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						caste = this.Programs.Get(program).Components.Get(component).Castes.Add(new XCaste(c));

					break;
						
				case ASSEMBLY:
					L2 = L2Nodes.Assembly;

					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						assembly = this.Programs.Get(program).Components.Get(component).Assemblies.Add(new XAssembly(c));

					break;

				case RESOURCE:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						string language = string.Copy(reader_.GetAttribute(XRESOURCE_LANGUAGE));
						string region	= string.Copy(reader_.GetAttribute(XRESOURCE_REGION));
						string brand	= string.Copy(reader_.GetAttribute(XRESOURCE_BRAND));

						// With L1 Assembly, the shared assembly cursor still points into the
						// program's assemblies, since only that assembly's children were read in
						// between.
						if (L1Nodes.Component == L1)
							resource = this.Programs.Get(program).Components.Get(component).Resources.Add(new XResource(language, region, brand, c));
						else
						{
							if (L1Nodes.Assembly == L1)
								resource = this.Programs.Get(program).Assemblies.Get(assembly).Resources.Add(new XResource(language, region, brand, c));
							else
								LOG.Foundation.Services.LogError("Resource: Invalid L2 element");
						}
					}

					break;

				case HELP:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						if (L1Nodes.Component == L1)
							help = this.Programs.Get(program).Components.Get(component).Helps.Add(new XHelp(c));
						else
						{
							if (L1Nodes.Assembly == L1)
								help = this.Programs.Get(program).Assemblies.Get(assembly).Helps.Add(new XHelp(c));
							else
								LOG.Foundation.Services.LogError("Help: Invalid L2 element");
						}
					}

					break;
			}

			return readFurther;
		}

		/// <summary>
		/// Handles depth 4 under the current caste or component assembly, choosing the parent of
		/// resources and helps through L2.
		/// </summary>
		private bool AddTo3(XmlTextReader reader_)
		{
			XCommon c;
			bool readFurther = false;
			
			switch(reader_.Name.ToLower())
			{
				case ASPECT:
					L3 = L3Nodes.Aspect;

					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						aspect = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Aspects.Add(new XAspect(c));

					break;
						
				case ASSEMBLY:
					L3 = L3Nodes.Assembly;

					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						assembly = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Assemblies.Add(new XAssembly(c));

					break;

				case RESOURCE:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						string language = string.Copy(reader_.GetAttribute(XRESOURCE_LANGUAGE));
						string region	= string.Copy(reader_.GetAttribute(XRESOURCE_REGION));
						string brand	= string.Copy(reader_.GetAttribute(XRESOURCE_BRAND));

						if (L2Nodes.Caste == L2)
							resource = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Resources.Add(new XResource(language, region, brand, c));
						else
						{
							if (L2Nodes.Assembly == L2)
								resource = this.Programs.Get(program).Components.Get(component).Assemblies.Get(assembly).Resources.Add(new XResource(language, region, brand, c));
							else
								LOG.Foundation.Services.LogError("Resource: Invalid L3 element");
						}
					}

					break;

				case HELP:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						if (L2Nodes.Caste == L2)
							help = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Helps.Add(new XHelp(c));
						else
						{
							if (L2Nodes.Assembly == L2)
								help = this.Programs.Get(program).Components.Get(component).Assemblies.Get(assembly).Helps.Add(new XHelp(c));
							
							else
								LOG.Foundation.Services.LogError("Help: Invalid L3 element");
						}
					}

					break;
			}

			return readFurther;
		}

		/// <summary>
		/// Handles depth 5; no marker is set here because there is no handler for a deeper level.
		/// </summary>
		private bool AddTo4(XmlTextReader reader_)
		{
			XCommon c;
			bool readFurther = false;
			
			switch(reader_.Name.ToLower())
			{
				case ASSEMBLY:

					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
						assembly = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).Assemblies.Add(new XAssembly(c));

					break;

				case RESOURCE:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						string language = string.Copy(reader_.GetAttribute(XRESOURCE_LANGUAGE));
						string region	= string.Copy(reader_.GetAttribute(XRESOURCE_REGION));
						string brand	= string.Copy(reader_.GetAttribute(XRESOURCE_BRAND));

						if (L3Nodes.Aspect == L3)
							resource = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).Resources.Add(new XResource(language, region, brand, c));
						else
						{
							if (L3Nodes.Assembly == L3)
								resource = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Assemblies.Get(assembly).Resources.Add(new XResource(language, region, brand, c));
							else
								LOG.Foundation.Services.LogError("Resource: Invalid L4 element");
						}
					}

					break;

				case HELP:
					readFurther = GetXCommon(reader_, out c);

					if (readFurther)
					{
						if (L3Nodes.Aspect == L3)
							help = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).Helps.Add(new XHelp(c));
						else
						{
							if (L3Nodes.Assembly == L3)
								help = this.Programs.Get(program).Components.Get(component).Castes.Get(caste).Assemblies.Get(assembly).Helps.Add(new XHelp(c));
							else
								LOG.Foundation.Services.LogError("Help: Invalid L4 element");
						}
					}

					break;
			}

			return readFurther;
		}

		/// <summary>
		/// Requires name, file, author, url and version: string.Copy throws on a missing one, which
		/// is logged and returns false with x_ left null.
		/// </summary>
		private bool GetXCommon(XmlTextReader reader_, out XCommon x_)
		{
			bool readFurther = false;

			x_ = null;

			if (reader_.HasAttributes)
			{
				try
				{
					string name	= string.Copy(reader_.GetAttribute(XCOMMON_NAME));
					string file	= string.Copy(reader_.GetAttribute(XCOMMON_FILE));
					string auth	= string.Copy(reader_.GetAttribute(XCOMMON_AUTHOR));
					string url	= string.Copy(reader_.GetAttribute(XCOMMON_URL));
					
					/* split version */
					string s = reader_.GetAttribute(XCOMMON_VERSION);
					char[] cs = new char[1] { '.' };
					string[] tuple = s.Split(cs, 4);

					if (4 == tuple.Length)
					{
						XVersion version = new XVersion(int.Parse(tuple[0]), 
														int.Parse(tuple[1]), 
														int.Parse(tuple[2]), 
														int.Parse(tuple[3]));
						x_ = new XCommon(name, file, auth, url, version);
						readFurther = true;
					}
				}
				catch (Exception exc)
				{
					LOG.Foundation.Services.LogError("GetXCommon: " + exc.Message);
				}
			}

			return readFurther;
		}

		/// <summary>
		/// Child collections are written in the order components, assemblies, resources, helps,
		/// each inside the program element just opened.
		/// </summary>
		private void Write_Programs(XmlWriter w_, XPrograms xs_)
		{
			for (int i = 0; i < xs_.Count; i++)
			{
				XProgram x = xs_.Get(i);

				w_.WriteStartElement(PROGRAM);
				{
					Write_XCommon(w_, x);
					Write_Components(w_, x.Components);
					Write_Assemblies(w_, x.Assemblies);
					Write_Resources(w_, x.Resources);
					Write_Helps(w_, x.Helps);
				}
				w_.WriteEndElement();
			}
		}

		private void Write_Components(XmlWriter w_, XComponents xs_)
		{
			for (int i = 0; i < xs_.Count; i++)
			{
				XComponent x = xs_.Get(i);

				// Windows is the default text; only Console and Manual replace it.
				string shell = ShellType.Windows.ToString();

				if (ShellType.Console == x.ShellType)
				{
					shell = ShellType.Console.ToString();
				}

				if (ShellType.Manual == x.ShellType)
				{
					shell = ShellType.Manual.ToString();
				}

				w_.WriteStartElement(COMPONENT);
				{
					Write_XCommon(w_, x);

					// The shell attribute must precede Write_Castes, because once a child element
					// starts the component's start tag is closed and no more attributes can be
					// added.
					w_.WriteAttributeString(XCOMPONENT_SHELL, shell);

					Write_Castes(w_, x.Castes);
					Write_Assemblies(w_, x.Assemblies);
					Write_Resources(w_, x.Resources);
					Write_Helps(w_, x.Helps);
				}
				w_.WriteEndElement();
			}
		}

		private void Write_Castes(XmlWriter w_, XCastes xs_)
		{
			for (int i = 0; i < xs_.Count; i++)
			{
				XCaste x = xs_.Get(i);

				w_.WriteStartElement(CASTE);
				{
					Write_XCommon(w_, x);
					Write_Aspects(w_, x.Aspects);
					Write_Assemblies(w_, x.Assemblies);
					Write_Resources(w_, x.Resources);
					Write_Helps(w_, x.Helps);
				}
				w_.WriteEndElement();
			}
		}

		private void Write_Aspects(XmlWriter w_, XAspects xs_)
		{
			for (int i = 0; i < xs_.Count; i++)
			{
				XAspect x = xs_.Get(i);

				w_.WriteStartElement(ASPECT);
				{
					Write_XCommon(w_, x);
					Write_Assemblies(w_, x.Assemblies);
					Write_Resources(w_, x.Resources);
					Write_Helps(w_, x.Helps);
				}
				w_.WriteEndElement();
			}
		}

		private void Write_Assemblies(XmlWriter w_, XAssemblies xs_)
		{
			for (int i = 0; i < xs_.Count; i++)
			{
				XAssembly x = xs_.Get(i);

				w_.WriteStartElement(ASSEMBLY);
				{
					Write_XCommon(w_, x);
					Write_Resources(w_, x.Resources);
					Write_Helps(w_, x.Helps);
				}
				w_.WriteEndElement();
			}
		}

		private void Write_Resources(XmlWriter w_, XResources xs_)
		{
			for (int i = 0; i < xs_.Count; i++)
			{
				XResource x = xs_.Get(i);

				w_.WriteStartElement(RESOURCE);
				{
					Write_XCommon(w_, x);
					w_.WriteAttributeString(XRESOURCE_LANGUAGE, x.Language);
					w_.WriteAttributeString(XRESOURCE_REGION, x.Region);
					w_.WriteAttributeString(XRESOURCE_BRAND, x.Brand);
				}
				w_.WriteEndElement();
			}
		}

		private void Write_Helps(XmlWriter w_, XHelps xs_)
		{
			for (int i = 0; i < xs_.Count; i++)
			{
				XHelp x = xs_.Get(i);

				w_.WriteStartElement(HELP);
				{
					Write_XCommon(w_, x);
				}
				w_.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the five attributes GetXCommon requires, so each element written here can be read
		/// back; the version text must split into exactly four dot-separated integers for the
		/// element to load.
		/// </summary>
		private void Write_XCommon(XmlWriter w_, XCommon x_)
		{
			w_.WriteAttributeString(XCOMMON_NAME, x_.Name);
			w_.WriteAttributeString(XCOMMON_FILE, x_.File);
			w_.WriteAttributeString(XCOMMON_AUTHOR, x_.Author);
			w_.WriteAttributeString(XCOMMON_URL, x_.URL);
			w_.WriteAttributeString(XCOMMON_VERSION, x_.Version.Version);
		}
	}
}
