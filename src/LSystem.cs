using System;
using System.Threading;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
using System.Drawing.Drawing2D;

namespace LSATF
{
	/// <summary>
	/// Represents a non - terminal on L - System functions
	/// </summary>
	public class rterm 
	{
		public byte a;
		public byte n;

		/// <summary>
		/// Creates a non - terminal
		/// </summary>
		/// <param name="aa">The symbol</param>
		/// <param name="nn">A numeric value that can follow the symbol</param>
		public rterm(byte aa, byte nn) 
		{
			a = aa;
			n = nn;
		}
	}
	/// <summary>
	/// Represents a non - terminal as structure
	/// </summary>
	public struct rterm2
	{
		public byte a;
		public byte n;		

		public rterm2(byte aa, byte nn) 
		{
			a = aa;
			n = nn;
		}
	}
	/// <summary>
	/// The FHandEvent is an event that is used to inform mainclass of the status of success for LSystem operations
	/// (such as; Rewriting Succeded, Drawing Succeded, etc...)
	/// </summary>
	public class FHandArgs : EventArgs
	{
		public string status;

		public FHandArgs(string s) 
		{
			status = s;
		}
	}
	/// <summary>
	/// Represents an L - System
	/// </summary>
	public partial class LSystem
	{
		/// <summary>
		/// Bunch of Chars That is included in the alphabeth one can use for rules etc...
		/// </summary>
		public static char[] alphabeth = new char[] {'F','G','+','-','[',']','|','='};
		/// <summary>
		/// Bunch of Numbers in char, to see if the rules have numbers in it.
		/// </summary>
		public static char[] numvalues = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
		/// <summary>
		/// Bunch of chars that is terminals (Basicly the characters that has an action...)
		/// </summary>
		public static char[] terminals = new char[] {'F','G'};
		public delegate void FHandler(object sender, FHandArgs e);
		//axiom
		ArrayList start;
		//this is for rewriting in seperate thread
		ArrayList worky;
		//seperate thread for rewriting
		Thread rewriteThread;
		//seperate thread for drawing
		Thread drawingThread;
		//event to inform status of operation
		FHandler fhandlers;
		//iterations for rewriting operation
		int rloops;
		//graphics object to draw with
		Graphics g;
		//result after rewriting operation
		ArrayList strng;
		//starting X pos
		float startx;
		//starting Y pos
		float starty;
		//Draw Size
		float ds;
		//Draw Angle
		float da;
		//internal scale mod
		float scaled;
		//draw color
		Color drawcolors;
		//end draw color
		Color drawcolore;
		/// <summary>
		/// Contains an error message if grid does not accept something in it. 
		/// (Usually returned if something is worng with the rule on what user inserts)
		/// </summary>
		public string errorMsg
		{
			get{return errmsg;}
		}
		string errmsg = "";
		/// <summary>
		/// An ARRAYLIST of all rules.
		/// </summary>
		private ArrayList lsrules = new ArrayList();
		private bool rewritestopped = false;

		/// <summary>
		/// Constructs an L - system
		/// </summary>
		public LSystem()
		{
		}
		private bool error(string e)
		{
			errmsg = e;
			return false;
		}
		/// <summary>
		/// Sets a rule as start (axiom)
		/// </summary>
		/// <param name="strt">An axiom</param>
		/// <returns>true if it went well</returns>
		public bool setStart(string strt)
		{
			strt = formatRule1(strt);
			if (!checkRule(false, strt))
			{
				return false;
			}
			rterm[] t = standardRule(strt);
			bool hasone = false;
			for (int i=0;i<t.Length;i++)
			{
				if (System.Array.IndexOf(terminals, (char)t[i].a)>=0)
				{
					hasone = true;
					break;
				}
			}
			if (!hasone)
			{
				return error("Axiom should contain at least 1 non terminal");
			}
			start = new ArrayList();
			for (int i=0;i<t.Length;i++)
			{
				start.Add(t[i]);
			}
			return true;
		}
		/// <summary>
		/// Makes everything upper case, and removes any spaces
		/// </summary>
		/// <param name="rule">rule one wants to format</param>
		/// <returns>rule that is formatted</returns>
		public string formatRule1(string rule)
		{
			string ret = rule.ToUpper();
			int dex = ret.IndexOf(' ');
			while (dex >= 0)
			{
				ret = ret.Remove(dex, 1);
				dex = ret.IndexOf(' ');
			}
			return ret;
		}
		/// <summary>
		/// Formats a rule written as body=symbol to symbol=body
		/// </summary>
		/// <param name="rule">Rule to be formatted</param>
		/// <returns>Formatted Rule</returns>
		public string formatRule2(string rule)
		{
			int dex = rule.IndexOf('=');
			// A string with the '=' at index 1 is already symbol=body. Otherwise the single char
			// after '=' is moved to the front.
			if (dex != 1)
			{
				return rule[dex+1].ToString() + "=" + rule.Substring(0,dex);
			}
			return rule;
		}
		/// <summary>
		/// Checks a rule /axiom to see if it follows the LSystem constraints (between multiple lsystems)
		/// </summary>
		/// <param name="flag">Option true = check everything, false = just check if correct format (for axiom)</param>
		/// <param name="rule">The rule to check</param>
		/// <returns>true if it follows constraints</returns>
		public bool checkRule(bool flag, string rule)
		{
			int point;
			if (flag)
			{
				if (rule.IndexOf('=')<0)
				{
					return error("Missing = sign");
				}
				if (rule.IndexOf('=')!=
					rule.LastIndexOf('='))
				{
					return error("Only one = is allowed");
				}
				point = rule.IndexOf('=');
				// In body=symbol form exactly one symbol may follow '='.
				if (point!=1)
				{
					if (rule.Length!=point+2)
					{
						return error("Only one terminal is allowed");
					}
				}
				if (point==1)
				{
					if (System.Array.IndexOf(terminals,rule[0])<0)
					{
						return error("Rule Start Symbol is not a terminal");
					}
				}
				else
				{
					if (System.Array.IndexOf(terminals,rule[point+1])<0)
					{
						return error("Rule Start Symbol is not a terminal");
					}
				}
				if (rule.Length<3)
				{
					return error("Must have a symbol on both sides of =");
				}
			}
			for (int i=0;i<rule.Length;i++)
			{
				if (System.Array.IndexOf(alphabeth,rule[i])<0)
				{
					if (System.Array.IndexOf(numvalues,rule[i])<0)
					{
						return error("Symbol not in alphabeth");
					}
					else
					{
						if (i+1>=rule.Length)
						{
							return error("Missing +/- after numeric value");						
						}
						// A run of digits must be followed by '+' or '-', so "30+" is valid but
						// "30F" or a trailing digit is rejected. The value must fit in a byte.
						int digits = i;
						while (System.Array.IndexOf(numvalues,rule[i+1])>=0)
						{
							i++;
							if (i+1>=rule.Length)
							{
								return error("Missing +/- after numeric value");						
							}
						}
						if (rule[i+1]!='+' && rule[i+1]!='-')
						{
							return error("Missing +/- after numeric value");						
						}
						byte value;
						if (!byte.TryParse(rule.Substring(digits,i-digits+1),out value))
						{
							return error("Numeric value over 255");
						}
					}
				}
			}
			// Bracket nesting is checked by pushing on '[' and popping on ']'. Pop on an empty
			// stack throws, which is reported as a bracket error.
			Stack checkinter = new Stack();
			for (int j=0;j<rule.Length;j++)
			{
				try
				{
					if (rule[j]=='[')
					{
						checkinter.Push(1);
					}
					else if (rule[j]==']')
					{
						checkinter.Pop();							
					}
				}
				catch
				{
					return error("Incorrect [ or ] brackets");
				}
			}
			if (checkinter.Count!=0)
			{
				return error("Incorrect [ or ] brackets");
			}
			return true;
		}
		/// <summary>
		/// Converts string to Nonterminal Array
		/// </summary>
		/// <param name="rule">The rule one wants to convert</param>
		/// <returns>Nonterminal Array</returns>
		public rterm[] standardRule(string rule)
		{
			int c = 0;
			byte b = 0;
			for (int j=0;j<rule.Length;j++)
			{
				if (System.Array.IndexOf(numvalues,rule[j])>=0)
				{
					c++;					
				}
			}
			// Digits are folded into the symbol that follows them, so the array has one element
			// per non-digit character. Example: "F30+" gives F(0) and +(30).
			rterm[] ret = new rterm[rule.Length-c];

			c = 0;
			for (int i=0;i<rule.Length;i++)
			{
				if (System.Array.IndexOf(numvalues,rule[i])<0)
				{
					if (rule[i]=='+' || rule[i]=='-')
					{
						// Sign symbols default to n = 1, so an unnumbered turn rotates once by the
						// draw angle. Other symbols default to 0.
						b = 1;
					}
					else
					{
						b = 0;
					}
					ret[c] = new rterm((byte)rule[i],b);
					c++;
				}
				else
				{
					string p = "";
					for (;System.Array.IndexOf(numvalues,rule[i])>=0;i++)
					{
						p += rule[i];
					}
					// checkRule has refused values over 255, on which Convert.ToByte throws.
					b = System.Convert.ToByte(p);
					ret[c] = new rterm((byte)rule[i],b);
					c++;
				}
			}
			return ret;
		}
		/// <summary>
		/// Adds a rule if it is not a duplicate
		/// </summary>
		/// <param name="rul">The rule in Nonterminal format</param>
		/// <returns>true if OK</returns>
		public bool addRule(rterm[] rul) 
		{
			int dups = 0;
			for (int i=0;i<lsrules.Count;i++)
			{
				rterm[] t = (rterm[])lsrules[i];
				if (t.Length==rul.Length)
				{
					// Equal elements are counted rule by rule; a rule equal in every element is
					// a duplicate.
					dups = 0;
					for(int j=0;j<t.Length;j++)
					{
						if ((rul[j].a==t[j].a) && (rul[j].n==t[j].n))
						{
							dups++;
						}
					}
					if (dups==rul.Length)
					{
						break;
					}
				}
			}
			if (dups==rul.Length)
			{
				return error("Duplicate Rule");
			}
			lsrules.Add(rul);
			return true;
		}
		/// <summary>
		/// Removes a rule based on index
		/// </summary>
		/// <param name="index">Index of the rule</param>
		/// <returns>true</returns>
		public bool remRule(int index)
		{
			lsrules.RemoveAt(index);
			return true;
		}
		//This is for informing the caller of whats going on in L - System rewriting and drawing operations...
		public event FHandler FHand {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {fhandlers += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {fhandlers -= value;}
		}
		
		protected virtual void OnFHand(FHandArgs e) 
		{
			if (fhandlers != null) fhandlers(this, e);
		}
		/// <summary>
		/// Does the rewriting part fast ... (Uses ArrayList, Class rterm)
		/// </summary>
		private void rewritingFast()
		{
			ArrayList curr = new ArrayList(start);
			int index;
			rterm[] looprule = null;
			try
			{
				for (int i=1;i<=rloops;i++)
				{
					// Capacity 4x the current length is only a guess at growth. The ArrayList
					// still grows past it if a rule body is longer.
					ArrayList ninext = new ArrayList(curr.Count*4);
					for (int j=0;j<curr.Count;j++)
					{
						// rterm is a class, so the same rule body instances are shared across
						// positions. Elements with n == 0 get a new rterm instead of being
						// mutated, which keeps the stored rules unchanged.
						index = System.Array.IndexOf(terminals,(char)((rterm)curr[j]).a);
						if (index>=0)
						{
							index = -1;
							for (int rr=0;rr<this.lsrules.Count;rr++)
							{
								looprule = (rterm[])lsrules[rr];
								// The first rule whose head symbol matches wins. A terminal that
								// no rule heads stays as it is.
								if (looprule[0].a ==((rterm)curr[j]).a)
								{
									index = rr;
									break;
								}
							}
							if (index<0)
							{
								ninext.Add(curr[j]);
								continue;
							}
							looprule = (rterm[])lsrules[index];
							// Rule bodies start at element 2, skipping the head symbol and '='.
							// This relies on formatRule2 having put rules in symbol=body form.
							for (int jj=2;jj<looprule.Length;jj++)
							{
								rterm rt = looprule[jj];
								// Plain symbols, all but the brackets, are stamped with the current
								// iteration number. draw() later uses that number for segment length
								// (ds^n) and for the gradient colour.
								if ((rt.n==0)&&(rt.a!=']')&&(rt.a!='['))
								{
									rt = new rterm(rt.a,(byte)i);
								}
								ninext.Add(rt);
							}
						}
						else
						{
							ninext.Add(curr[j]);	
						}	
					}
					// The previous generation is dropped before the next iteration so only one
					// large list stays alive. On the first iteration curr is a copy of the axiom
					// list, so the axiom stays for the next rewriting.
					curr.Clear();
					curr = null;
					GC.Collect();
					curr = ninext;
				}
				worky = curr;
				OnFHand(new FHandArgs("rewriting"));
			}
			catch
			{
				// Aborting the thread raises ThreadAbortException here. The rewritestopped flag
				// keeps a user stop from showing the error box.
				if (!rewritestopped)
				{
					MessageBox.Show("Error in Rewriting...\nPlease Check rules and axiom and start again","Rewrite Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
				worky = new ArrayList();
				OnFHand(new FHandArgs("rewfailed"));
			}
		}
		/// <summary>
		/// Does the rewriting as string, slower method, uses more memory.
		/// </summary>
		private void rewritingSlow()
		{
			int index;
			rterm[] looprule = null;
			rterm rt;
			int n = 0;

			StringBuilder sb1 = new StringBuilder(1000000);
			StringBuilder sb2 = new StringBuilder(1000000);

			for (int lx=0; lx<start.Count;lx++)
			{
				sb1.Append((char)((rterm)start[lx]).a);
                // The numeric values are stored as chars in a parallel builder, so sb2[k] always
                // belongs to sb1[k].
                sb2.Append((char)((rterm)start[lx]).n);									
			}
			string temp1;
			string temp2;

			int i;
			int lx2;
			try
			{
				for (i=1;i<=rloops;i++)
				{
					for (n=0;n<sb1.Length;n++)
					{
						index = System.Array.IndexOf(terminals,sb1[n]);
						if (index>=0)
						{
							temp1 = "";
							temp2 = "";
							// The first rule whose head symbol matches wins, as in rewritingFast.
							// A terminal that no rule heads stays as it is.
							index = -1;
							for (int rr=0;rr<lsrules.Count;rr++)
							{
								if (((rterm[])lsrules[rr])[0].a==(byte)sb1[n])
								{
									index = rr;
									break;
								}
							}
							if (index<0)
							{
								continue;
							}
							looprule = (rterm[])lsrules[index];
							for (int jj=2;jj<looprule.Length;jj++)
							{
								rt = looprule[jj];
								if (rt.n==0)
								{
									if ((rt.a!=']')&&(rt.a!='['))
									{
										rt = new rterm(rt.a,(byte)i);
									}
								}
								temp1 +=(char)rt.a;
								temp2 +=(char)rt.n;
							}
							// Each terminal is replaced in place by its body. Skipping ahead by
							// the body length stops new terminals from being rewritten again in
							// the same iteration.
							sb1.Replace(sb1[n].ToString(), temp1, n, 1);
							sb2.Replace(sb2[n].ToString(), temp2, n, 1);
							n += temp1.Length - 1;
							// Capacity is grown ahead of time in 50000-char steps, and sb2 is kept
							// the same size as sb1.
							if (sb1.Capacity-10<=sb1.Length)
							{
								lx2 = sb1.Capacity+50000;
								sb1.Capacity = lx2;
								sb2.Capacity = lx2;
							}
						}
					}
				}
			}
			catch
			{
				if (!rewritestopped)
				{
					MessageBox.Show("Error in Rewriting...\nPlease Check rules and axiom and start again","Rewrite Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
				sb1 = new StringBuilder();
				sb2 = new StringBuilder();
			}

			worky = new ArrayList(sb1.Length);
			for (int lx3=0;lx3<sb1.Length;lx3++)
			{
				worky.Add(new rterm((byte)sb1[lx3],(byte)sb2[lx3]));					
			}
			OnFHand(new FHandArgs("rewriting"));
		}
		/// <summary>
		/// Starts the rewriting of the worky array
		/// </summary>
		/// <param name="notsafe">Uses ArrayList method if false, unsafe method if true</param>
		/// <param name="loops">how many iterations</param>
		public void rewriting(bool notsafe, int loops)
		{
			rewritestopped = false;
			rloops = loops;
			if (notsafe)
			{
				rewriteThread = new Thread(new ThreadStart(this.rewritingUnsafe));
			}
			else
			{
				rewriteThread = new Thread(new ThreadStart(this.rewritingFast));
			}
			rewriteThread.Start();
		}
		/// <summary>
		/// Stops the rewritingthread
		/// </summary>
		public void stopRewriting()
		{
			if (this.rewriteThread!=null && this.rewriteThread.IsAlive)
			{
				rewritestopped = true;
				rewriteThread.Abort();				
			}
		}
		/// <summary>
		/// Gets the result of the rewriting (This is used after the rewriting succeded event is received, so a ArrayList is always available
		/// </summary>
		/// <returns>ArrayList</returns>
		public ArrayList getRewritingResult()
		{
			return worky;
		}
		/// <summary>
		/// This is used for drawing, used to Calc the Circle X
		/// </summary>
		/// <param name="a">Angle</param>
		/// <param name="hyp">Hypotenus space of drawing size and iterations</param>
		/// <returns>X pixel</returns>
		private static float getx(double a, double hyp)  
		{
			return (float)(hyp * Math.Sin(a));
		}
		/// <summary>
		/// This is used for drawing. Used to calc the circle Y,
		/// </summary>
		/// <param name="a">Angle</param>
		/// <param name="hyp">Hypotenus Space of drawing size and iterations</param>
		/// <returns>Y Pixel</returns>
		private static float gety(double a, double hyp)  
		{
			return (float)(hyp * Math.Cos(a));
		}
		/// <summary>
		/// Creates a colorgradient blend object
		/// </summary>
		/// <param name="scolor">Start Color</param>
		/// <param name="ecolor">End Color</param>
		/// <param name="loops">Iterations</param>
		/// <returns>ColorBlend Object</returns>
		public static ColorBlend blend (Color scolor,Color ecolor,double loops)
		{
			// One gradient stop per iteration. Each stop moves the RGB values by the total
			// difference divided by loops, clamped to 0..255. The end colour is forced into the
			// last slot, and the order is reversed when the start hue is not greater.
			ColorBlend ret = new ColorBlend(Convert.ToInt32(loops));
			float startcolor = scolor.GetHue();
			float endcolor = ecolor.GetHue();
			int blue, red, green;
			double red2,green2,blue2;
			Color tocolor;
			if (startcolor<=endcolor)
			{
				red2 = ecolor.R - scolor.R;
				green2 = ecolor.G - scolor.G;
				blue2 = ecolor.B - scolor.B;
				tocolor = ecolor;
			}
			else
			{
				red2 = scolor.R - ecolor.R;
				green2 = scolor.G - ecolor.G;
				blue2 = scolor.B - ecolor.B;
				tocolor = scolor;
			}
			red = Convert.ToInt32(Math.Round(red2/loops));
			green = Convert.ToInt32(Math.Round(green2/loops));
			blue = Convert.ToInt32(Math.Round(blue2/loops));
			for (int i=0;i<ret.Colors.Length;i++)
			{
				ret.Colors[i] = tocolor;
				int r1 = tocolor.R - red;
				if (r1<0)
				{
					r1 = 0;
				}
				if (r1>255)
				{
					r1 = 255;
				}
				int g1 = tocolor.G - green;
				if (g1<0)
				{
					g1 = 0;
				}
				if (g1>255)
				{
					g1 = 255;
				}
				int b1 = tocolor.B - blue;
				if (b1<0)
				{
					b1 = 0;
				}
				if (b1>255)
				{
					b1 = 255;
				}
				tocolor = Color.FromArgb(r1,g1,b1);
			}
			if (startcolor<=endcolor)
			{
				ret.Colors[ret.Colors.Length-1] = scolor;
			}
			else
			{
				ret.Colors[ret.Colors.Length-1] = ecolor;
			}
			if (startcolor<=endcolor)
			{				
				Array.Reverse(ret.Colors);
			}
			return ret;
		}
		/// <summary>
		/// Actual drawing thread then...
		/// </summary>
		private void draw()
		{
			float x = startx, y = starty, x2, y2;
			double an = 0;
			int dex = 0;
			Stack p = new Stack();
			rterm rt;
			// At least one gradient slot, also after a rewriting of no iterations.
			ColorBlend cb = blend(drawcolors,drawcolore,Math.Max(rloops,1));
			Pen pn = new Pen(drawcolors);
			try
			{
				for (int j=0;j<strng.Count;j++)
				{
					rt = (rterm)strng[j];
					if (rt.a=='F' || rt.a=='|')
					{
						// Iteration numbers start at 1, so n - 1 is the gradient slot. It is
						// clamped to the valid range, and a symbol with n = 0 uses slot 0.
						dex = rt.n-1;
						if (dex<=0)
						{
							dex = 0;
						}
						if (dex >= cb.Colors.Length)
						{
							dex = cb.Colors.Length-1;
						}
						pn.Color = cb.Colors[dex];	
					}
					switch((char)rt.a)
					{
						case 'F':
							// The segment length is ds raised to the iteration stamp times the
							// scale, so each generation's segments are ds times as long as the
							// previous one's.
							x2 = x + getx(an, Math.Pow(ds,rt.n)*scaled);
							y2 = y + gety(an, Math.Pow(ds,rt.n)*scaled);
							g.DrawLine(pn, x, y, x2, y2);
							x = x2;
							y = y2;
							break;
						case '+':
							an += (da*rt.n);
							break;
						case '-':
							an -= (da*rt.n);
							break;
						case 'G':
							x += getx(an, Math.Pow(ds,rt.n)*scaled);
							y += gety(an, Math.Pow(ds,rt.n)*scaled);
							break;
						case '[':
							//Pushing position and angle
							p.Push(x);p.Push(y);p.Push(an);
							break;
						case ']':
							//Popping position and angle
							an = (double)p.Pop();
							y = (float)p.Pop();
							x = (float)p.Pop();
							break;
						case '|':
							x2 = x + getx(an, Math.Pow(ds,rt.n)*scaled);
							y2 = y + gety(an, Math.Pow(ds,rt.n)*scaled);
							g.DrawLine(pn, x, y, x2, y2);
							x = x2;
							y = y2;
							break;
						default:
							break;
					}
				}
				OnFHand(new FHandArgs("drawing"));
			}
			catch (ThreadAbortException)
			{
			}
			catch
			{
				OnFHand(new FHandArgs("drawfailed"));	
			}
			finally
			{
				pn.Dispose();
			}
		}
		/// <summary>
		/// This method quickly simulates drawing of result of rewriting, and returns stuff that is needed to make the gradient to simdraw this lsystem, and a value that certifies
		/// to user that lsystem is large enough to be drawed with that size
		/// </summary>
		/// <param name="str">Result string of rewriting</param>
		/// <param name="ds">Size of drawing</param>
		/// <param name="da">Angle of Drawing</param>
		/// <param name="framex">X Size of the drawing (X pixels of screen / size of picture)</param>
		/// <param name="framey">Y Size of the drawing (y pixels of screen / size of picture)</param>
		/// <returns>a Float Array with 3 floats, so float[0] = Scale, imagine float[1] and float[2] = Centering of image. (in Up left)</returns>
		public float[] simdraw(ArrayList str, float ds, float da, int framex, int framey) 
		{
			float x = 0 , y = 0;
			float scaled = 10;
			double an = 0;
			Stack p = new Stack();			
			float maxx = float.MinValue;
			float maxy = float.MinValue;
			float minx = float.MaxValue;
			float miny = float.MaxValue;
			rterm rt;
			for (int j=0;j<str.Count;j++)
			{
				rt = (rterm)str[j];
				switch((char)rt.a)
				{
					case 'F':
						x += getx(an, Math.Pow(ds,rt.n)*scaled);
						y += gety(an, Math.Pow(ds,rt.n)*scaled);
						break;
					case '+':
						an += (da*rt.n);
						break;
					case '-':
						an -= (da*rt.n);
						break;
					case 'G':
						x += getx(an, Math.Pow(ds,rt.n)*scaled);
						y += gety(an, Math.Pow(ds,rt.n)*scaled);
						break;
					case '[':
						//Pushing position and angle
						p.Push(x);p.Push(y);p.Push(an);
						break;
					case ']':
						//Popping position and angle
						an = (double)p.Pop();
						y = (float)p.Pop();
						x = (float)p.Pop();
						break;
					case '|':
						x += getx(an, Math.Pow(ds,rt.n)*scaled);
						y += gety(an, Math.Pow(ds,rt.n)*scaled);
						break;
					default:
						break;
				}
				if (rt.a=='F' || rt.a=='|')
				{
					if (maxx<x)
					{
						maxx = x;
					}
					if (minx>x)
					{
						minx = x;
					}
					if (maxy<y)
					{
						maxy = y;
					}
					if (miny>y)
					{
						miny = y;
					}
				}
			}
			float[] retval = new float[3];
			// Span is taken as max - min. Bounds only grow on 'F' and '|' steps, so with none of
			// them every bound stays at float.MinValue or float.MaxValue.
			double sizx = maxx - minx;
			double sizy = maxy - miny;
			float testx = (framex-30)/(float)sizx;
			float testy = (framey-30)/(float)sizy;
			if (testx<testy)
			{
				// Scale is expressed so that 10 means 1:1 against the unit length used above
				// (scaled = 10). Dividing by 1.4 leaves a margin. The smaller of the two axis
				// ratios wins, so the figure fits both ways.
				retval[0] = (float)Math.Floor((testx*10)/1.4);
			}
			else
			{
				retval[0] = (float)Math.Floor((testy*10)/1.4);
			}
			// A figure symmetric about the start point is simply centred. One that ends on an axis
			// is shifted by half its scaled span. Otherwise the start is placed so the extent sits
			// in the middle.
			if (Math.Abs(maxx)==Math.Abs(minx))
			{
				retval[1] = framex/2;
			}
			else if (Math.Round(maxx,3)==0 || Math.Round(minx,3) == 0)
			{
				double test1 = Math.Abs(maxx)*retval[0]/10 + Math.Abs(minx)*retval[0]/10;
				test1 = test1/2;
				if (Math.Round(minx,3)==0)
				{
					retval[1] = Convert.ToInt32(framex/2 - test1);				
				}
				else
				{
					retval[1] = Convert.ToInt32(framex/2 + test1);	
				}
			}
			else
			{
				double test1 = framex - sizx*retval[0]/10;
				test1 = test1/2;
				retval[1] = Convert.ToInt32(framex - ((maxx*retval[0]/10 + test1)));						
			}

			if (Math.Abs(maxy)==Math.Abs(miny))
			{
				retval[2] = framey/2;
			}
			else if (Math.Round(maxy,3)==0 || Math.Round(miny,3) == 0)
			{
				double test1 = Math.Abs(maxy)*retval[0]/10 + Math.Abs(miny)*retval[0]/10;
				test1 = test1/2;
				if (Math.Round(miny,3)==0)
				{
					retval[2] = Convert.ToInt32(framey/2 - test1);				
				}
				else
				{
					retval[2] = Convert.ToInt32(framey/2 + test1);	
				}
			}
			else
			{
				double test1 = framey - sizy*retval[0]/10;
				test1 = test1/2;
				
				retval[2] = Convert.ToInt32(framey - ((maxy*retval[0]/10 + test1)));						
			}
			
			return retval;
		}
		/// <summary>
		/// Draws the result of rewriging. (Starts seperate thread for drawing)
		/// </summary>
		/// <param name="g">Graphics Object</param>
		/// <param name="str">String result of rewriting</param>
		/// <param name="startx">Start X pos</param>
		/// <param name="starty">Start Y pos</param>
		/// <param name="ds">Draw size</param>
		/// <param name="da">Draw Angle</param>
		/// <param name="scale">Scale to draw</param>
		/// <param name="cs">Start Color</param>
		/// <param name="ce">End Color</param>
		public void Paint(Graphics g,ArrayList str,float startx,float starty,float ds, float da, float scale, Color cs, Color ce)
		{
			this.g = g;
			strng = str;
			this.startx = startx;
			this.starty = starty;
			this.ds =ds;
			this.da =da;
			this.scaled = scale;
			this.drawcolors = cs;
			this.drawcolore = ce;
			if (this.drawingThread!=null && this.drawingThread.IsAlive)
			{
				drawingThread.Abort();
			}
			drawingThread = new Thread(new ThreadStart(this.draw));
			drawingThread.Start();
		}
		/// <summary>
		/// Checks if Drawing process is operational
		/// </summary>
		/// <returns>True if is running, false if it is done or cancelled</returns>
		public bool isDrawing()
		{
			if (this.drawingThread!=null && this.drawingThread.IsAlive)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Kills any Threads that this L - System has...
		/// </summary>
		public void killThreads()
		{
			if (this.drawingThread!=null && this.drawingThread.IsAlive)
			{
				drawingThread.Abort();
			}
			if (this.rewriteThread!=null && this.rewriteThread.IsAlive)
			{
				rewritestopped = true;
				rewriteThread.Abort();
			}
		}
	}
}
