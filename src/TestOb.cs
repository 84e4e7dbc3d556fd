/*
 * Tests a round trip of a 5 by 7 integer grid through a pipe-separated string. Start fills the
 * grid with i*k, encodes it with _picInfo2String, logs the string, decodes it with
 * _string2PicInfos, and logs the result row by row through _debugMatrix. Decoding splits on '|',
 * turns each token into a number through _convertString2Int and _getNumFromChar, then refills a
 * new grid in the same row-major order the encoder used.
 */
using UnityEngine;

public class TestOb : MonoBehaviour {

    private int _rows = 5;
    private int _cols = 7;

	// Use this for initialization
	void Start () {
        int[,] dataInfo = new int[ _rows, _cols ];
        for(int i = 0; i < _rows; i++){
            for(int k = 0; k < _cols; k++){
                // Values run from 0 up to 4*6 = 24, so every number has at most two digits, inside
                // the three-digit limit of _convertString2Int.
                dataInfo[i,k] = i * k;
            }
        }

        string strData = "";

        // 변환 테스트
        strData = _picInfo2String(dataInfo);
        Debug.Log( strData );

        int[,] returnInfo = new int[ _rows, _cols ];
        returnInfo = _string2PicInfos(strData);

        _debugMatrix(returnInfo);
	}

    // 구조체 정보를 스트링으로 변환한다.
    private string _picInfo2String(int[,] refInfos){
        string r = "";
        // The separator is empty for the first value, so the string has no leading pipe: 35 values
        // are joined by 34 pipes, starting "0|0|0|0|0|0|0|0|1|2|...".
        string separate = "";
        for(int i = 0; i < _rows; i++){
            for(int k = 0; k < _cols; k++){
                r = r + separate + refInfos[i,k].ToString();
                separate = "|";
            }
        }
        return r;
    }

    // 스트링 정보를 구조체로 변환한다.
    private int[,] _string2PicInfos(string strData){
        int[,] returnPicData = new int[ _rows, _cols ];

        int[] temporaryArray = new int[_rows * _cols];
        int cnt = 0;
        
        char[] ca = strData.ToCharArray();
        int len = ca.Length;

        string tempNum = "";

        // 문자열 => 배열로 변환
        for(int i = 0; i < len; i++){
            // Digits build up in tempNum until a pipe arrives, which stores the token and advances
            // cnt; an empty token between two pipes is converted to 0.
            if(ca[i].ToString() != "|"){
                tempNum += ca[i].ToString();
            }else{
                temporaryArray[cnt] = _convertString2Int(tempNum);
                cnt++;
                tempNum = "";
            }
        }
        // The last value has no trailing pipe, so it is stored after the loop, and the cnt check
        // keeps that write inside the array.
        if(tempNum != "" && cnt < temporaryArray.Length){
            temporaryArray[cnt] = _convertString2Int(tempNum);
        }

        // 배열 => 구조체로 변환
        cnt = 0;
        // The flat index cnt equals k*_cols + l, matching the row-major order of the encoder.
        for(int k = 0; k < _rows; k++){
            for(int l = 0; l < _cols; l++){
                returnPicData[k, l] = temporaryArray[cnt];
                cnt++;
            }
        }
        return returnPicData;
    }

    private int _convertString2Int(string str){
        int num = 0;
        char[] ca = str.ToCharArray();

        // Digits are weighted by position, e.g. "24" gives 2*10 + 4 = 24; an empty string or one
        // longer than three characters is logged and gives 0.
        if(str.Length == 1){
            num = _getNumFromChar(ca[0]);
        }else if(str.Length == 2){
            num = _getNumFromChar(ca[0])*10 + _getNumFromChar(ca[1]);
        }else if(str.Length == 3){
            num = _getNumFromChar(ca[0])*100 + _getNumFromChar(ca[1])*10 + _getNumFromChar(ca[2]);
        }else{
            Debug.Log("string length not right : " + str.ToString() );
        }
        return num;
    }

    private int _getNumFromChar(char c){
        int num = 0;
        // The character's string form is compared with each digit 0 to 9, so any character that is
        // not a digit matches none and counts as 0.
        for(int i = 0; i < 10; i++){
            if(c.ToString() == i.ToString()){
                num = i;
                break;
            }
        }
        return num;
    }

    private void _debugMatrix(int[,] _picInfos){
        string str = "";
        for (int i = 0; i < _rows; i++) {
            // One log line per row, with a space before each value.
            str = "";
            for (int j = 0; j < _cols; j++) {
                str = str + " " + _picInfos[i, j];
            }
            Debug.Log(str);
        }
    }

}
