using System.Collections;
using System.Xml;

namespace LSATF
{
	/// <summary>
	/// Just saves / loads lsystems to or from harddrive
	/// </summary>
	public class LSystemSave
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LSystemSave()
		{
		}
		/// <summary>
		/// Saves the L - System to Hard drive
		/// </summary>
		/// <param name="f">Filename</param>
		/// <param name="rules">Rules in lsystem</param>
		/// <param name="start">Axiom</param>
		/// <param name="iterations">Iterations to Rewrite and draw</param>
		/// <param name="size">Size of the Drawing</param>
		/// <param name="angle">Angle of drawing</param>
		/// <param name="color">Color start</param>
		/// <param name="ecolor">Color End</param>
		public void Save(string f, string[] rules, string start,string iterations, string size, string angle,int color, int ecolor)
		{
			// Fields are written in the fixed order that Load reads them back in.
			XmlTextWriter doc = new XmlTextWriter(f, System.Text.Encoding.Unicode);
			doc.WriteStartDocument(true);
			doc.WriteStartElement("lsystem");
			doc.WriteStartElement("rules");
			for (int i=0;i<rules.Length;i++)
			{
				doc.WriteElementString("rule",rules[i]);
			}
			doc.WriteEndElement();
			doc.WriteElementString("startsymbol",start);
			doc.WriteElementString("iterations",iterations);
			doc.WriteElementString("size",size);
			doc.WriteElementString("angle",angle);
			doc.WriteElementString("color",color.ToString());
			doc.WriteElementString("ecolor",ecolor.ToString());
			doc.WriteEndElement();
			doc.WriteEndDocument();
			doc.Close();
		}
		/// <summary>
		/// Opens an lsystem file from hard drive
		/// </summary>
		/// <param name="f">Filename</param>
		/// <returns>Hashtable, contains Rules(ArrayList), Start (Axiom), Iterations, Size, Angle, color, ecolor</returns>
		public Hashtable Load(string f)
		{
			Hashtable ret = new Hashtable();
			XmlTextReader doc = null;
			try
			{
				doc = new XmlTextReader(f);
				// With no resolver, no external DTD or entity is fetched while reading.
				doc.XmlResolver = null;
				doc.Read();
				doc.ReadStartElement("lsystem");
				doc.MoveToContent();
				doc.ReadStartElement("rules");
				doc.MoveToContent();
				ArrayList rules = new ArrayList();
				int r1 = 0;
				// At most 10 rules are read. The first element that is not a 'rule' makes
				// ReadElementString throw, which ends the loop.
				while(r1 < 10)
				{
					try
					{
						rules.Add(doc.ReadElementString("rule"));
						r1++;
					}
					catch
					{
						r1 = 10;
					}
				}
				ret.Add("rules",rules);
				doc.ReadEndElement();
				doc.MoveToContent();
				ret.Add("start", doc.ReadElementString("startsymbol"));
				ret.Add("iterations", doc.ReadElementString("iterations"));
				ret.Add("size", doc.ReadElementString("size"));
				ret.Add("angle", doc.ReadElementString("angle"));
				ret.Add("color", doc.ReadElementString("color"));
				ret.Add("ecolor", doc.ReadElementString("ecolor"));
				doc.Close();
			}
			catch
			{
				if (doc!=null)
				{
					doc.Close();
				}
				ret = null;
			}
			return ret;
		}
	}
}
