/*
 * Builds a 256-entry lookup table for a chosen CRC variant, then runs a byte-at-a-time,
 * right-shifting CRC over a byte array. Init and crctablefast share CRCTbl, so Init must run
 * first; while the table is still all zero, crctablefast returns 0 for any input. Init seeds each
 * entry from its byte index and applies eight shift-and-conditional-XOR rounds with the polynomial
 * picked by the enum. It then mirrors the entry with the bit-reversal helper of matching width.
 */
using System;

namespace ChangeVatCommerce
{
/// <summary>
/// クラス名 : CRCTool
/// CRCチェック用のクラス
/// </summary>
public class CRCTool{
  //生成多項式
  ulong[] crcPoly = {  
    0x431,
    0x431 << 8, 
    0x431 << 16, 
    0x431 << 24, 
    0x431L << 32, 
    0x431L << 40, 
    0x431L << 48
  };

  /// <summary>
  /// One entry per byte value, filled by Init; crctablefast keeps only the low 32 bits of each
  /// entry it reads.
  /// </summary>
  ulong[] CRCTbl  = new ulong[256];

  //CRCの計算方法
  public enum CRCCode { CRC8=0, CRC16, CRC24, CRC32, CRC40, CRC48, CRC56 };  

  //8ビットのビット反転
  public byte bitRefrectByte(byte bitData){
    // Bit ii of the result takes bit 7-ii of the input, so 0x01 becomes 0x80 and 0x06 becomes
    // 0x60.
    byte retData = 0;
    for(int ii=0; ii<8; ii++){
      retData |= (byte)((bitData >> (7-ii) & 0x1) << ii);
    }
    
    return retData;
  }
  
  //16ビットのビット反転
  public ushort bitRefrectUshort(ushort bitData){
    ushort retData = 0;
    for(int ii=0; ii<16; ii++){
      retData |= (ushort)((bitData >> (15-ii) & 0x1) << ii);
    }
    return retData;
  }
  
  //24ビットのビット反転
  public uint bitRefrectUint24(uint bitData){
    uint retData = 0;
    for(int ii=0; ii<24; ii++){
      retData |= (uint)((bitData >> (23-ii) & 0x1) << ii);
    }
    return retData;
  }
  
  //32ビットのビット反転
  public uint bitRefrectUint32(uint bitData){
    uint retData = 0;
    for(int ii=0; ii<32; ii++){
      retData |= (uint)((bitData >> (31-ii) & 0x1) << ii);
    }
    
    return retData;
  }
  
  //40ビットのビット反転
  public ulong bitRefrectUlong40(ulong bitData){
    ulong retData = 0;
    for(int ii=0; ii<40; ii++){
      retData |= (ulong)((bitData >> (39-ii) & 0x1) << ii);
    }
    
    return retData;
  }
  
  //48ビットのビット反転
  public ulong bitRefrectUlong48(ulong bitData){
    ulong retData = 0;
    for(int ii=0; ii<48; ii++){
      retData |= (ulong)((bitData >> (47-ii) & 0x1) << ii);
    }
    
    return retData;
  }
  
  //56ビットのビット反転
  public ulong bitRefrectUlong56(ulong bitData){
    ulong retData = 0;
    for(int ii=0; ii<56; ii++){
      retData |= (ulong)((bitData >> (55-ii) & 0x1) << ii);
    }
    
    return retData;
  }
  
  //CRCの計算
  public void Init(CRCCode code){
    // bitCnt holds the enum ordinal, from 0 for CRC8 to 6 for CRC56. It sets the seed shift, the
    // tested bit and the crcPoly index used below.
    int bitCnt = (int)code, highCRC;
    byte[] btData = new byte[1];
    for(int ii=0; ii<256; ii++){
      btData[0] = (byte)ii;
      // Each case seeds the entry with the index shifted left by bitCnt; for CRC32 that is ii <<
      // 3, so index 1 starts as 8.
      switch( code ){
	case CRCCode.CRC8      : 
	  btData[0]       = bitRefrectByte( btData[0] );
	  CRCTbl[ii]      = (byte)((byte)ii << bitCnt);
	  break;
	case CRCCode.CRC16 :
	  btData[0]       = bitRefrectByte( btData[0] );
	  CRCTbl[ii]      = (ushort)((ushort)ii << bitCnt);
	  break;
	case CRCCode.CRC24 :
	  btData[0]       = bitRefrectByte( btData[0] );
	  CRCTbl[ii]      = (uint)((uint)ii << bitCnt);
	  break;
	case CRCCode.CRC32 :
	  btData[0]       = bitRefrectByte( btData[0] );
	  CRCTbl[ii]      = (uint)ii << bitCnt;
	  break;
	case CRCCode.CRC40 :
	  btData[0]       = bitRefrectByte( btData[0] );
	  CRCTbl[ii]      = (ulong)((ulong)ii << bitCnt);
	  break;
	case CRCCode.CRC48 :
	  btData[0]       = bitRefrectByte( btData[0] );
	  CRCTbl[ii]      = ((ulong)ii << bitCnt);
	  break;
	case CRCCode.CRC56 :
	  btData[0]       = bitRefrectByte( btData[0] );
	  CRCTbl[ii]      = (ulong)((ulong)ii << bitCnt);
	  break;
      }
      
      // There is one round per bit of the byte: when the tested bit is set the entry is shifted
      // and XORed with the polynomial, otherwise it is only shifted.
      for(int jj=0; jj<8; jj++){
	highCRC         = 1 << ( bitCnt -1 );
	if( (CRCTbl[ii] & (uint)highCRC) > 0){
	  CRCTbl[ii] <<= 1;
	  CRCTbl[ii]   ^= crcPoly[(int)code];
	}else    CRCTbl[ii]   <<= 1;
      }
      // Mirrors the finished entry over the width of the chosen variant, to match the
      // low-byte-first update in crctablefast.
      switch( code ){
	case CRCCode.CRC8      : 
	  CRCTbl[ii]      = bitRefrectByte((byte)CRCTbl[ii]);
	  break;
	case CRCCode.CRC16 :
	  CRCTbl[ii]      = bitRefrectUshort((ushort)CRCTbl[ii]);
	  break;
	case CRCCode.CRC24 :
	  CRCTbl[ii]      = bitRefrectUint24((uint)CRCTbl[ii]);
	  break;
	case CRCCode.CRC32 :
	  CRCTbl[ii]      = bitRefrectUint32((uint)CRCTbl[ii]);
	  break;
	case CRCCode.CRC40 :
	  CRCTbl[ii]      = bitRefrectUlong40((ulong)CRCTbl[ii]);
	  break;
	case CRCCode.CRC48 :
	  CRCTbl[ii]      = bitRefrectUlong48((ulong)CRCTbl[ii]);
	  break;
	case CRCCode.CRC56 :
	  CRCTbl[ii]      = bitRefrectUlong56((ulong)CRCTbl[ii]);
	  break;
      }
    }
  }
  
  //バイト配列のCRCチェックでUInt32を返します
  public UInt32 crctablefast (byte[] p){
    // Starts from zero and applies no final XOR, so an empty array returns 0.
    uint crc = 0x00000000;
    for (uint i = 0; i < p.Length; i++)
    {
        // The low byte of the running value, XORed with the next data byte, picks the table entry;
        // that entry is XORed into the value shifted right by eight.
        byte index = (byte) (crc ^ p[i]);
        crc = (uint) ((crc >> 8 ) ^ CRCTbl[index]);
    }
    return crc;
  }
}
}
