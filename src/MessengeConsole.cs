/*
 * Hands out a console object through GetInstant, which returns the static Instant when set,
 * otherwise a new one.
 */
using UnityEngine;

public class MessengeConsole {
	private static MessengeConsole  Instant;

	public static MessengeConsole GetInstant(){

		if (Instant != null) {

			return Instant;
		}else{

			return new MessengeConsole();
		}
	}

	public  void setMessenger(string st){

	}


}
