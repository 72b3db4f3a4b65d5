/*
 * Defines a section message whose body is present only when a leading boolean is true, plus three
 * plain data holders. One of the holders has a constructor that fills all its fields at once.
 * Section's ReadFrom and WriteTo walk the same order: flag, version byte, payload, options, tags,
 * then a byte-counted string list.
 */
using System;
using System.Collections;
namespace App {
	
	public sealed class Section :EncryptedMessage, IObserver, IRankedObserver{
		public ConfigPacket Options;

		public ArrayList Entries;

		public TileInfo Payload;

		public ExtraData Tags;
		
		public Int32 Id() {
			return PacketIds.PacketId3152;
		}

		public bool Enabled = false;

		/// <summary>
		/// When the flag is false nothing more is read, and the other fields keep whatever they
		/// held before.
		/// </summary>
		public void ReadFrom(AmfBuffer buffer) {
			Enabled= buffer.ReadBoolean(); 
			if (Enabled){ 
				Payload= new TileInfo();
				Options= new ConfigPacket();
				Tags= new ExtraData();
				Entries= new ArrayList(); 
				// The version is read as a signed byte; in WriteTo, Convert.ToByte throws
				// OverflowException for a negative version instead of wrapping it.
				Payload.Version= buffer.ReadSByte(); 
				Payload.Deserialize(buffer,false);
				Options.Deserialize(buffer);
				Tags.Deserialize(buffer);
				// The count is a signed byte, so at most 127 strings round-trip. For a larger
				// count, WriteTo's cast wraps the value and it reads back negative, which skips
				// the loop.
				Int32 count= buffer.ReadSByte(); 
				for(Int32 index=0; index<count; index++){ 
					Entries.Add(buffer.ReadString() );
				} 
			} 
		}

		public void WriteTo(AmfBuffer buffer) {
			buffer.WriteBoolean(Enabled); 
			if (Enabled){ 
				buffer.WriteByte(Convert.ToByte(Payload.Version)); 
				Payload.Serialize(buffer,false);
				Options.Serialize(buffer);
				Tags.Serialize(buffer);
				buffer.WriteByte((Byte)Entries.Count); 
				Int32 index;
				for(index=0; index<Entries.Count; index++){ 
					String item= (String)Entries[index];
					buffer.WriteString(item);
				} 
			} 
		}
	} 
	
	public sealed class TimedRecord{ 
		public String Name;

		public DateTime Timestamp;

		public String Key;

		public String Label;
	} 

	public sealed class ImageInfo{ 
		public String Title;

		public String Author;

		public String Description;

		public String Location;
		public String Key;
		public Int32 Size;
		public String ContentType;
		public Int32 Width;
		public Int32 Height;
	} 
	
	internal sealed class FileToken{ 
		public String Name;

		public Boolean IsReadOnly;

		public String Path;

		public String Checksum;

		public Int32 Length;

		public FileToken(){ 
		}

		/// <summary>
		/// Copies each argument into the field of the same name.
		/// </summary>
		public FileToken(String name,Boolean isReadOnly,String path,String checksum,Int32 length) { 
			this.Name=name; 
			this.IsReadOnly=isReadOnly; 
			this.Path=path; 
			this.Checksum=checksum; 
			this.Length=length; 
		}
	} 
} 
