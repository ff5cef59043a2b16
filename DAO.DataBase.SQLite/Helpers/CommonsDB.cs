/*
 * Helpers that build named SQLite parameters and copy a blob from a reader into a byte array. A
 * missing value becomes DBNull, so the column is stored as NULL.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace DAO.DataBase.SQLite.Helpers
{
	public static class CommonsDB
	{
		public static SQLiteParameter CheckParameterDateTimeValue(string parameterName, DateTime valor)
		{
			SQLiteParameter parameter = new SQLiteParameter
			{
				ParameterName = parameterName
			};
			// DateTime cannot be null, so MinValue acts as the empty marker, and any other date is
			// passed through unchanged.
			if (valor != DateTime.MinValue)
			{
				parameter.Value = valor;
			}
			else
			{
				parameter.Value = DBNull.Value;
			}
			return parameter;
		}

		public static SQLiteParameter CheckParameterIntValue(string parameterName, int? valor)
		{
			SQLiteParameter parameter = new SQLiteParameter
			{
				ParameterName = parameterName
			};
			if (valor.HasValue)
			{
				parameter.Value = valor;
			}
			else
			{
				parameter.Value = DBNull.Value;
			}
			return parameter;
		}

		public static SQLiteParameter CheckParameterStringValue(string parameterName, string valor)
		{
			SQLiteParameter parameter = new SQLiteParameter
			{
				ParameterName = parameterName
			};
			// Null and the empty string both become NULL, so this helper never stores an empty
			// string.
			if (!string.IsNullOrEmpty(valor))
			{
				parameter.Value = valor;
			}
			else
			{
				parameter.Value = DBNull.Value;
			}
			return parameter;
		}

		public static SQLiteParameter CheckParameterLongValue(string parameterName, long? valor)
		{
			SQLiteParameter parameter = new SQLiteParameter
			{
				ParameterName = parameterName
			};
			if (valor.HasValue)
			{
				parameter.Value = valor;
			}
			else
			{
				parameter.Value = DBNull.Value;
			}
			return parameter;
		}

		public static byte[] GetBytes(SQLiteDataReader reader)
		{
			var buffer = new byte[2048];
			long bytesRead;
			long fieldOffset = 0;
			using (var stream = new MemoryStream())
			{
				// Reads column 0 of the current row in 2048-byte chunks, moving the offset forward
				// until a read returns 0. For example, a 5000-byte blob takes reads of 2048, 2048
				// and 904 bytes.
				while ((bytesRead = reader.GetBytes(0, fieldOffset, buffer, 0, buffer.Length)) > 0)
				{
					stream.Write(buffer, 0, (int)bytesRead);
					fieldOffset += bytesRead;
				}
				return stream.ToArray();
			}
		}
	}
}
