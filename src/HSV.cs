/*
 * Converts between System.Drawing colors and an HSV triple in which hue, saturation and value all
 * use a 0-255 scale, hue included. HSVtoColor scales hue to degrees and the other two to 0-1,
 * applies the six-sector formula and scales back to bytes. ColortoHSV runs the inverse, and both
 * truncate rather than round.
 */
using System;
using System.Drawing;

namespace BelveNex.Utilities.v11
{
	/// <summary>
	/// Summary description for HSV.
	/// </summary>
	public class HSV
	{
		/// <summary>
		/// The fields are public and unchecked. A Saturation or value above 255 makes HSVtoColor
		/// pass more than 255 to Color.FromArgb, which throws.
		/// </summary>
		public int Hue;
		public int Saturation;
		public int value;

		public HSV(int H, int S,int V)
		{
			Hue = H;
			Saturation = S;
			value = V;
		}

		// Convert HSV Color values to a System.Drawing.Color
		public static Color HSVtoColor(int H, int S, int V)
		{
			return HSVtoColor(new HSV(H,S,V));
		}

		public static Color HSVtoColor(HSV HSV)
		{
			// Best-Effort attempt at converting HSV to RGB, the color space
			// offered by the framework by default.
		
			double dH,dS,dV,dR,dG,dB;
			dH=0;
			dS=0;
			dV=0;
			
			dH = ((double)HSV.Hue / 255) * 360;			// Convert HSV values into 0-1  (where H 
			dH = dH % 360;								// ranges from 0-360 (degrees), S ranges 0-1 
			dS = ((double)HSV.Saturation / 255);		// and V also ranges 0-1.
			dV = ((double)HSV.value / 255);

			if (dS == 0)
			{
				dR = dV;
				dG = dV;
				dB = dV;
			}
			else 
			{
				// Example: H=85, S=255, V=255 gives 120 degrees, var_h 2, var_i 2 and fraction 0,
				// so var_1=0, var_2=1 and var_3=0, and case 2 yields (0, 255, 0).
				double var_h = dH/60;
				double var_i = System.Math.Floor(var_h);
				double var_1 = dV * (1-dS);
				double var_2 = dV * (1-dS * (var_h-var_i));
				double var_3 = dV * (1-dS * (1-(var_h-var_i)));
		
				switch ((int)var_i)
				{
					case 0:		dR = dV;
								dG = var_3;
								dB = var_1;
								break;
					case 1:		dR = var_2;
								dG = dV;
								dB = var_1;
								break;
					case 2:		dR = var_1;
								dG = dV;
								dB = var_3;
								break;
					case 3:		dR = var_1;
								dG = var_2;
								dB = dV;
								break;
					case 4:		dR = var_3;
								dG = var_1;
								dB = dV;
								break;
					case 5:		dR = dV;
								dG = var_1;
								dB = var_2;
								break;
					// Reached only for a negative hue, whose remainder stays negative, and gives
					// black. Hue 255 maps to 360 and wraps to 0.
					default:	dR = 0;
								dG = 0;
								dB = 0;
								break;
				}
			}

			return Color.FromArgb((int)(dR * 255), (int)(dG * 255), (int)(dB * 255));
		}

		// Convert a System.Drawing.Color value to HSV
		public static HSV RGBtoHSV(int R, int G, int B)
		{
			return ColortoHSV(Color.FromArgb(R,G,B));
		}

		/// <summary>
		/// Alpha is ignored. Pure green (0,255,0) gives hue 2*60=120 degrees, stored as 120/360*255
		/// = 85, so it round-trips with the HSVtoColor example. Grays and black get hue and
		/// saturation 0.
		/// </summary>
		public static HSV ColortoHSV(Color RGB)
		{
			double dB,dD,dG,dH,dMax,dMin,dR,dS,dV;
			double h=0,s=0,v=0;

			dR = ((double)RGB.R / 255);
			dG = ((double)RGB.G / 255);
			dB = ((double)RGB.B / 255);

			dMin  = System.Math.Min(System.Math.Min(dR, dG), dB);
			dMax  = System.Math.Max(System.Math.Max(dR, dG), dB);
			dV    = dMax;
			dD    = dMax - dMin;

			if (dMax == 0 || dD == 0)
			{
				dS = 0;
				dH = 0;
			}
			else
			{
				dS = dD / dMax;

				if (dR == dMax)
				{
					dH = (dG - dB) / dD;
				}
				else if (dG == dMax)
				{
					dH = 2 + (dB - dR) / dD;
				}
				else
				{
					dH = 4 + (dR - dG) / dD;
				}
			}

			dH = dH * 60;
			if (dH < 0)
			{
				dH = dH + 360;
			}

			h = (dH / 360) * 255;
			s = dS * 255;
			v = dV * 255;

			return new HSV((int)h,(int)s,(int)v);
		}
	}
}
