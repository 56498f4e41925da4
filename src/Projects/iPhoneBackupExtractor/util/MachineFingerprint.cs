using System;

/// <summary>A key of this machine that stays the same on every call and every start.</summary>
public sealed class MachineFingerprint
{
	private static readonly MachineFingerprint Instance = new MachineFingerprint();

	private readonly string MachineKey;

	private MachineFingerprint()
	{
		using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create()) {
			byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
			MachineKey = BitConverter.ToString(hash).Replace("-", String.Empty);
		}
	}

	public static MachineFingerprint GetInstance()
	{
		return Instance;
	}

	public string GetMachineKey()
	{
		return MachineKey;
	}
}
