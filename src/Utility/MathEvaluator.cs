/*
 * Evaluates arithmetic text with + - * / ^, nested parentheses and the wrappers R(), C(), F() and
 * A() for round, ceil, floor and abs. The two public entry points first write numbers into the
 * text, for {0} or for X1 to X9, then call Evaluate(string). That method tokenises the text,
 * recurses into each bracket, folds sign minuses into numbers and reduces by precedence. All
 * number text uses the invariant culture.
 */
namespace Utility
{

	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using UnityEngine;
	using System;
	using System.Globalization;

	public class MathEvaluator
	{
		private enum SpecialType{
			None,
			Round,
			Ceil,
			Floor,
			Abs,
		};

		/// <summary>
		/// Shared across recursive calls; that works because its text is read out into a string
		/// before Evaluate recurses.
		/// </summary>
		static System.Text.StringBuilder sb = new StringBuilder ();
		static System.Text.StringBuilder sb_expr = new StringBuilder ();
		/// <summary>
		/// Pooled so each recursion level has its own digit buffer, which an inner bracket call
		/// cannot clear.
		/// </summary>
		static StringBuilderPool sbPool = new StringBuilderPool ();

		public static readonly string str_bracket_start = "(";
		public static readonly string str_bracket_end = ")";
		public static readonly string str_plus = "+";
		public static readonly string str_minus = "-";
		static readonly string str_multiply = "*";
		public static readonly string str_divide = "/";
		static readonly string str_power = "^";
		static readonly string str_round = "R";
		static readonly string str_ceil = "C";
		static readonly string str_floor = "F";
		static readonly string str_abs = "A";
		/// <summary>
		/// A minus at the start, or right after one of these, is a sign.
		/// </summary>
		static readonly string str_operators = str_plus + str_minus + str_multiply + str_divide + str_power;
		// Number text is read and written with a dot whatever the device's culture.
		static readonly CultureInfo culture = CultureInfo.InvariantCulture;
		static readonly char char_dot = '.';
		static readonly string str_param1 = "{0}";
		static readonly string[] str_params = new string[] { "X1", "X2", "X3", "X4", "X5", "X6", "X7", "X8", "X9" };

		public static void Eval_Test ( string input, float f ) {
			Evaluate ( input, f );
		}

		/// <summary>
		/// Without {0} the text goes straight to double.Parse, so it must be a plain number; with
		/// it, "{0}*2" and 1.5 give 3.
		/// </summary>
		public static double Evaluate ( string expr, float f ) {
			if ( string.IsNullOrEmpty ( expr ) ) {
				return 0;
			}
			if ( expr.Contains ( str_param1 ) ) {
				sb_expr.Length = 0;
				sb_expr.AppendFormat ( culture, expr, f );
				return Evaluate ( sb_expr.ToString () );
			} else {
				return double.Parse ( expr, culture );
			}
		}

		/// <summary>
		/// values[0] replaces every X1, values[1] every X2, and so on; "X1^X2" with 2 and 3 gives
		/// 8.
		/// </summary>
		public static double EvaluatePower ( string expr, params float[] values ) {
			if ( string.IsNullOrEmpty ( expr ) ) {
				return 0;
			}
			sb_expr.Length = 0;
			sb_expr.Append ( expr );
			for ( int i = 0; i < values.Length; i++ ) {
				sb_expr = sb_expr.Replace ( str_params [ i ], values [ i ].ToString ( culture ) );
			}
			return Evaluate ( sb_expr.ToString () );
		}

		/// <summary>
		/// Any character besides digits, dot, operators, brackets and the four wrapper letters
		/// throws, spaces included.
		/// </summary>
		public static double Evaluate ( string expr ) {
			Stack<string> stack = new Stack<string> ();

			StringBuilder sb_digit = sbPool.Get ();

			for ( int i = 0; i < expr.Length; i++ ) {
				string s = expr.Substring ( i, 1 );
				SpecialType type = SpecialType.None;

				if ( s.Equals ( str_round ) ) {
					type = SpecialType.Round;
				} else if ( s.Equals ( str_ceil ) ) {
					type = SpecialType.Ceil;
				} else if ( s.Equals ( str_floor ) ) {
					type = SpecialType.Floor;
				} else if ( s.Equals ( str_abs ) ) {
					type = SpecialType.Abs;
				}

				// A wrapper letter must be followed at once by "(", and i moves onto it so the
				// bracket branch below handles it.
				if ( type != SpecialType.None ) {
					i++;
					s = expr.Substring ( i, 1 );
					if ( !s.Equals ( str_bracket_start ) ) {
						throw new Exception ( "Invalid format." + type.ToString () );
					}
				}

				char c = s.ToCharArray () [ 0 ];

				// 汎数じゃない && 桁があれば
				if ( !char.IsDigit ( c ) && !object.Equals ( c, char_dot ) && sb_digit.Length > 0 ) {
					stack.Push ( sb_digit.ToString () );
					sb_digit.Length = 0;
				}

				// ( の場合 → 数値が来る
				if ( s.Equals ( str_bracket_start ) ) {
					sb.Length = 0;
					i++;
					// Counts nested "(" so only the matching ")" ends the scan.
					int bracket_start_cnt = 0;

					for ( ; i < expr.Length; i++ ) {
						s = expr.Substring ( i, 1 );

						if ( s.Equals ( str_bracket_start ) ) {
							bracket_start_cnt++;
						}
						if ( s.Equals ( str_bracket_end ) ) {
							if ( bracket_start_cnt == 0 ) {
								break;
							}
							bracket_start_cnt--;
						}
						sb.Append ( s );
					}
					// Wrappers are applied through Mathf on a float, so their results have float
					// precision.
					double val = Evaluate ( sb.ToString () );

					switch ( type ) {
					case SpecialType.Ceil:
						val = Mathf.Ceil ( ( float )val );
						break;
					case SpecialType.Floor:
						val = Mathf.Floor ( ( float )val );
						break;
					case SpecialType.Round:
						val = Mathf.Round ( ( float )val );
						break;
					case SpecialType.Abs:
						val = Mathf.Abs ( ( float )val );
						break;
					}
					stack.Push ( val.ToString ( culture ) );
				}
				// 演算子の場合
				else if ( s.Equals ( str_plus ) || s.Equals ( str_minus ) ||
				          s.Equals ( str_multiply ) || s.Equals ( str_divide ) || s.Equals ( str_power ) ) {
					stack.Push ( s );
				} else if ( s.Equals ( str_bracket_end ) ) {
					// ) の場合は skip
					continue;
				} else if ( char.IsDigit ( c ) || object.Equals ( c, char_dot ) ) {
					// 汎数 or 小数の場合
					sb_digit.Append ( s );

					// A second dot in one number, as in "1.2.3", throws.
					if ( sb_digit.ToString ().Split ( char_dot ).Length > 2 ) {
						throw new Exception ( "Invalid decimal." );
					}

					// A digit at the very end has nothing after it to flush the number, so it is
					// pushed here.
					if ( i == expr.Length - 1 ) {
						stack.Push ( sb_digit.ToString () );
					}
				} else {
					// 汎数/小数/演算子以外の場合
					throw new Exception ( "Invalid character." );
				}
			}

			// The tokens in text order. A minus with no operand before it is the sign of the operand after it.
			List<string> tokens = new List<string> ( stack );
			tokens.Reverse ();
			// Going backwards, "--2" becomes [-, -2] and then [2]; "2*-3" becomes [2, *, -3].
			for ( int j = tokens.Count - 2; j >= 0; j-- ) {
				if ( tokens [ j ].Equals ( str_minus ) && ( j == 0 || str_operators.Contains ( tokens [ j - 1 ] ) ) ) {
					tokens [ j + 1 ] = ( -double.Parse ( tokens [ j + 1 ], culture ) ).ToString ( culture );
					tokens.RemoveAt ( j );
				}
			}

			// "^" is applied first, right to left; then "*" and "/", then "+" and "-", each left to right.
			string[] levels = new string[] { str_power, str_multiply + str_divide, str_plus + str_minus };
			int l = 0;
			double res = 0f;
			while ( tokens.Count >= 3 ) {
				// For "2+3*4", [2, +, 3, *, 4] has no "^", so "*" reduces it to [2, +, 12], then
				// "+" to [14]. Taking the last "^" makes "2^3^2" equal 2^9.
				int k = ( l == 0 ) ? tokens.FindLastIndex ( levels [ l ].Contains ) : tokens.FindIndex ( levels [ l ].Contains );
				// k is -1 when this level has no operator left, so the next level is tried.
				if ( k < 1 ) {
					l++;
					continue;
				}
				double num2 = double.Parse ( tokens [ k + 1 ], culture );
				string op = tokens [ k ];
				double num1 = double.Parse ( tokens [ k - 1 ], culture );

				if ( string.Equals ( op, str_plus ) ) {
					res = num1 + num2;
				} else if ( string.Equals ( op, str_minus ) ) {
					res = num1 - num2;
				} else if ( string.Equals ( op, str_multiply ) ) {
					res = num1 * num2;
				} else if ( string.Equals ( op, str_divide ) ) {
					res = num1 / num2;
				} else if ( string.Equals ( op, str_power ) ) {
					res = Mathf.Pow ( ( float )num1, ( float )num2 );
				}
				tokens [ k - 1 ] = res.ToString ( culture );
				tokens.RemoveRange ( k, 2 );
			}

			sbPool.Return ( sb_digit );
			// A valid expression ends as one token, which is the result.
			return double.Parse ( tokens [ 0 ], culture );
		}
	}
}
