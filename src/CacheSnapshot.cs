/*
 * Reads and writes one snapshot message on an AmfBuffer as a fixed run of fields. The run is
 * header numbers and strings, a counted list of file headers, a counted list of linked entries,
 * then a payload, options and tags that serialize themselves, a short string list and a key.
 * ReadFrom rebuilds every object from the stream, and WriteTo emits the same fields in the same
 * order. Any field added to one method must be added to the other at the same position.
 */
using System;
using System.Collections;
namespace App {
	
	public sealed class CacheSnapshot :IObserver, IRankedObserver{
		/// <summary>
		/// Read as a signed byte and copied into Payload.Version; WriteTo writes it back as one
		/// byte, so it round-trips only in the range -128 to 127.
		/// </summary>
		public Int32 ItemCount;

		public Int32 Offset;

		public ItemList Index;

		public Int32 Marker;

		public ConfigPacket Options;

		public Int32 Depth;

		public ExtraData Tags;

		public ArrayList Entries;

		public TileInfo Payload;

		public SnapshotHeader Header;
		
		/// <summary>
		/// Sentinel that stands for a null Header.Key on the wire. ReadFrom turns it back into
		/// null, so a real key equal to it also comes back as null.
		/// </summary>
		private static String DefaultKey = StringTable.GetString(599);
		/// <summary>
		/// Returns a fixed opcode constant that does not depend on instance state.
		/// </summary>
		public Int32 Id() {
			return PacketOpcodes.Opcode1361;
		}
		

		public void ReadFrom(AmfBuffer buffer) {
			FileHeader fileHeader=null;
			LinkedEntry linkedEntry=null;
			// Header is replaced on every read, so earlier header data and its file list are
			// discarded rather than merged.
			Header=new SnapshotHeader(); 
			Header.IsActive= buffer.ReadBoolean(); 
			Header.Revision= buffer.ReadInt32(); 
			Offset= buffer.ReadInt32(); 
			Marker= buffer.ReadInt32(); 
			Depth= buffer.ReadInt32(); 
			Header.Source= buffer.ReadString(); 
			Header.Comment= buffer.ReadString(); 
			Header.Title= buffer.ReadString(); 
			Header.Creator= buffer.ReadString(); 
			Header.Description= buffer.ReadString(); 
			// FileCount from the stream sizes both the list and the loop. WriteTo writes this
			// field rather than Files.Count, so the two must agree for its output to read back.
			Header.FileCount= buffer.ReadInt32(); 
			Header.Files= new ArrayList(Header.FileCount); 
			for(Int32 index=0; index<Header.FileCount; index++){ 
				fileHeader= new FileHeader() ;
				fileHeader.Owner= buffer.ReadString(); 
				fileHeader.Name= buffer.ReadString(); 
				fileHeader.Title= buffer.ReadString(); 
				fileHeader.FileName= buffer.ReadString(); 
				fileHeader.Comment= buffer.ReadString(); 
				fileHeader.Author= buffer.ReadString(); 
				fileHeader.VersionMadeBy= buffer.ReadInt32(); 
				fileHeader.CompressionMethod= buffer.ReadInt32(); 
				// A time travels as a double of milliseconds added to a base date parsed from a
				// string table entry. WriteTo subtracts the same base, so both sides must use that
				// entry and fractional milliseconds survive.
				fileHeader.ModifiedTime= DateParser.Parse(StringTable.GetString(570)).AddMilliseconds(buffer.ReadDouble()); 
				fileHeader.ExternalAttributes= buffer.ReadInt32(); 
				fileHeader.VersionNeeded= buffer.ReadInt32(); 
				fileHeader.IsTextFile= buffer.ReadBoolean(); 
				fileHeader.IsLinked= buffer.ReadBoolean(); 
				fileHeader.IsSystem= buffer.ReadBoolean(); 
				fileHeader.HasDataDescriptor= buffer.ReadBoolean(); 
				fileHeader.IsReadOnly= buffer.ReadBoolean(); 
				fileHeader.IsSigned= buffer.ReadBoolean(); 
				fileHeader.IsEncrypted= buffer.ReadBoolean(); 
				fileHeader.HasExtra= buffer.ReadBoolean(); 
				fileHeader.IsTemporary= buffer.ReadBoolean(); 
				fileHeader.IsHidden= buffer.ReadBoolean(); 
				fileHeader.IsUtf8= buffer.ReadBoolean(); 
				// DiskNumber is signed. WriteTo casts it to Byte, so -1 goes out as 255 and is
				// read back here as -1.
				fileHeader.DiskNumber= buffer.ReadSByte(); 
				fileHeader.HasComment= buffer.ReadBoolean(); 
				fileHeader.IsStrong= buffer.ReadBoolean(); 
				Header.Files.Insert(index,fileHeader);
			}
			// Unlike the file list, the entry count is not kept in a field; WriteTo takes it from
			// Entries.Count.
			Int32 entryCount = buffer.ReadInt32(); 
			Entries= new ArrayList(entryCount); 
			for(Int32 index=0; index<entryCount; index++){ 
				linkedEntry= new LinkedEntry() ;
				linkedEntry.Path= buffer.ReadString(); 
				linkedEntry.Target= buffer.ReadString(); 
				linkedEntry.ModifiedTime= DateParser.Parse(StringTable.GetString(570)).AddMilliseconds(buffer.ReadDouble()); 
				Entries.Insert(index,linkedEntry);
			}
			ItemCount= buffer.ReadSByte(); 
			// The three nested objects are created first and then read in this order: payload with
			// the false flag that WriteTo also passes, then options, then tags.
			Payload= new TileInfo();
			Payload.Version= (Int16)ItemCount;
			Options= new ConfigPacket();
			Tags= new ExtraData();
			Index= new ItemList();
			Payload.Deserialize(buffer,false);
			Options.Deserialize(buffer);
			Tags.Deserialize(buffer);
			// This count is a signed byte, so a list of 128 or more arrives negative, and the
			// ArrayList capacity constructor rejects a negative value with an exception.
			sbyte itemCount= buffer.ReadSByte(); 
			Index.Items= new ArrayList(itemCount); 
			for(Int32 index=0; index<itemCount; index++){ 
				Index.Items.Insert(index,buffer.ReadString() );
			}
			Header.Key= buffer.ReadString(); 
			if (Header.Key==DefaultKey){ 
				Header.Key= null; 
			} 
		}

		public void WriteTo(AmfBuffer buffer) {
			buffer.WriteBoolean(Header.IsActive); 
			buffer.WriteInt32(Header.Revision); 
			buffer.WriteInt32(Offset); 
			buffer.WriteInt32(Marker); 
			buffer.WriteInt32(Depth); 
			buffer.WriteString(Header.Source); 
			buffer.WriteString(Header.Comment); 
			buffer.WriteString(Header.Title); 
			buffer.WriteString(Header.Creator); 
			buffer.WriteString(Header.Description); 
			buffer.WriteInt32(Header.FileCount); 
			foreach( FileHeader fileHeader in Header.Files){ 
				buffer.WriteString(fileHeader.Owner); 
				buffer.WriteString(fileHeader.Name); 
				buffer.WriteString(fileHeader.Title); 
				buffer.WriteString(fileHeader.FileName); 
				buffer.WriteString(fileHeader.Comment); 
				buffer.WriteString(fileHeader.Author); 
				buffer.WriteInt32(fileHeader.VersionMadeBy); 
				buffer.WriteInt32(fileHeader.CompressionMethod); 
				buffer.WriteDouble(fileHeader.ModifiedTime.Subtract(DateParser.Parse(StringTable.GetString(570))).TotalMilliseconds); 
				buffer.WriteInt32(fileHeader.ExternalAttributes); 
				buffer.WriteInt32(fileHeader.VersionNeeded); 
				buffer.WriteBoolean(fileHeader.IsTextFile); 
				buffer.WriteBoolean(fileHeader.IsLinked); 
				buffer.WriteBoolean(fileHeader.IsSystem); 
				buffer.WriteBoolean(fileHeader.HasDataDescriptor); 
				buffer.WriteBoolean(fileHeader.IsReadOnly); 
				buffer.WriteBoolean(fileHeader.IsSigned); 
				buffer.WriteBoolean(fileHeader.IsEncrypted); 
				buffer.WriteBoolean(fileHeader.HasExtra); 
				buffer.WriteBoolean(fileHeader.IsTemporary); 
				buffer.WriteBoolean(fileHeader.IsHidden); 
				buffer.WriteBoolean(fileHeader.IsUtf8); 
				buffer.WriteByte((Byte)fileHeader.DiskNumber); 
				buffer.WriteBoolean(fileHeader.HasComment); 
				buffer.WriteBoolean(fileHeader.IsStrong); 
			} 
			buffer.WriteInt32(Entries.Count); 
			foreach( LinkedEntry linkedEntry in Entries){ 
				buffer.WriteString(linkedEntry.Path); 
				buffer.WriteString(linkedEntry.Target); 
				buffer.WriteDouble(linkedEntry.ModifiedTime.Subtract(DateParser.Parse(StringTable.GetString(570))).TotalMilliseconds); 
			} 
			// ItemCount goes out just before the payload and becomes Payload.Version on the next
			// read, so keep the two in step.
			buffer.WriteByte((Byte)ItemCount); 
			Payload.Serialize(buffer,false);
			Options.Serialize(buffer);
			Tags.Serialize(buffer);
			buffer.WriteByte((Byte)Index.Items.Count); 
			foreach( String item in Index.Items){ 
				buffer.WriteString(item); 
			} 
			// A null key is written as DefaultKey so that ReadFrom can restore it as null.
			if (Header.Key==null){ 
				buffer.WriteString(DefaultKey); 
			}else{ 
				buffer.WriteString(Header.Key); 
			} 
			 
		}
	} 
} 
