/*
 * Shows a terms-of-use text in an NGUI list. Its OK handler writes a marker file holding "1" under
 * the persistent data path, deactivates this object, and then activates the object in
 * gameAgreeperson. This screen is confirmed first, and the gameAgreeperson screen follows it.
 */
using UnityEngine;
using System.IO;

public class AgreeUse : MonoBehaviour
{
	/// <summary>
	/// The screen that comes next, activated on OK. It must be assigned, or BtnOkClick fails after
	/// the file has already been written.
	/// </summary>
	public GameObject gameAgreeperson;
	public UITextList testlist;

	// Use this for initialization
	private void Start ()
	{
		testlist.Add ("[서비스 이용약관]\n\n\n1. 본 게임의 모든 권리와 지적 재산은 (주)모비릭스에 귀속 됩니다.\n\n2. 게임 내에서의 유저에 의해 발생되는 사항들에 대해서는 (주)모비릭스가 책임지지 않습니다.\n\n3. 게임 소프트웨어 및 데이터 수정 및 임의적인 변형, 비상식적인 행동(욕설, 비방포함), 비정상적인 네트워크 접근을 금지하며 해당 행위를 적발될 경우 네트워크 연결 영구차단 및 법적 손해를 이용자에게 물을 수 있습니다.\n\n4. 비정상적인 기기이거나, 정상적인 방법을 통하여 게임 다운로드 및 실행을 하지 않은 경우 게임은 제대로 작동되지 않을 수 있습니다.\n\n5. 네트워크 접속 시, 접속 환경에 따라 게임의 네트워크 연동기능이 느려지거나 연결에 제한이 있을 수 있으며, 이로 인한 손실은 책임지지 않습니다.\n\n6. 유저간에 주고받는 모든 데이터에 문제(불법거래, 욕설, 닉네임, 저작권 및 미풍양속 저해문제 등)의 소지가 있을 경우 경고 없이 삭제될 수 있으며, 해당 컨텐츠에 대한 법적 책임은 업로드한 유저 본인에게 있으며 이에 대해 (주)모비릭스는 책임을 지지 않습니다.\n\n7. 게임계정은 타인과 공유하지 마시고, 본인의 부주의로 인한 계정유출을 통한 불이익은 (주)모비릭스가 책임지지 않습니다.\n\n8. 게임 내 네트워크 기능은 정기점검 및 보수점검, 서버교체 및 고장 등의 사유로 서비스의 제공이 잠정적으로 중지되거나, 일부 제한 될 수 있습니다.\n\n9. 정식 사용자 인증을 위해 최초 1회 서버에서 인증서를 받아옵니다. 게임인증을 진행하시면 이용자 정보(휴대전화번호, 접속 로그 및 인증일자, 결제기록, 게임버전)가 저장됩니다.\n\n10. 사용자 인증 외에 게임에 접속 시 정식 사용자여부 및 네트워크 등록 여부를 체크하기 위해 인증절차가 진행 될 수 있습니다. 또한, 게임 아이템 및 캐시는 게임 서비스 종료 시까지만 유효합니다.\n\n11. 휴대전화 단말기 교체 시 또는 해당 애플리케이션의 삭제 시 데이터가 초기화됩니다.\n\n12. 이용자가 구매한 유료아이템의 청약철회는 구매 후 7일 이내에 청약철회 신청을 할 수 있습니다.\n\n13. 청약철회가 가능한 경우에도 구매 후 7일이 지났거나 사용한 경우, 재화 등의 가치가 현저히 감소한 경우, 기타 이용자의 청약철회가 제한될 수 있는 사유가 발생한 경우에는 청약철회가 제한될 수 있습니다.\n\n14. 모바일 기기에 관한 관리책임은 이용자 본인에게 있으며 이를 제3자가 이용하도록 하여서는 안됩니다. 모바일 기기의 관리부실 또는 제3자에게 이용을 승낙함으로 인해 발생하는 손해에 대해서는 (주)모비릭스가 책임지지 않습니다.\n\n15. (주)모비릭스는 주민등록번호, 생년월일, 이메일주소 등 개인을 명확하게 식별할 수 있는 이용자의 개인정보는 일체 수집하지 않습니다. 고객문의처리를 위한 휴대전화번호, 접속 로그 및 인증일자, 결제기록 등 만을 수집합니다.\n\n");
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	/// <summary>
	/// makeAgreeuseFile writes the file and hides this object before the next screen is shown.
	/// </summary>
	void BtnOkClick()
	{
		makeAgreeuseFile();
		
		gameAgreeperson.SetActive(true);
	}
	
	void makeAgreeuseFile()
	{
		string path = Application.dataPath;
		path = Application.persistentDataPath;
		
		// Create mode overwrites any earlier file, so the file ends up holding just the line "1".
		FileStream fileStream = new FileStream(path + "/Agreeuse.txt", FileMode.Create, FileAccess.Write);
		StreamWriter FWriter = new StreamWriter(fileStream);
		FWriter.WriteLine("1");
		FWriter.Flush();
		FWriter.Close();
		fileStream.Close();
		
		this.gameObject.SetActive(false);
	}
}
