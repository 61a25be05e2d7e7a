/*
 * Keeps the match score across up to three rounds. SendPoints stores one round's cat life, golem
 * life, shield count and remaining time, then raises envio. The next Update scores that round in
 * desgloce, adds it to the running totals and advances round. AumentoHit and Perfect add bonuses
 * straight to the final score. llamarpuntos pushes the per-category totals and final score to
 * DesglosePuntos for display.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class puntajeGeneral : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static puntajeGeneral objeto;//singleton
    /// <summary>
    /// Fields ending in total accumulate each category's points over all rounds; puntajeRoundN
    /// holds one round's score.
    /// </summary>
    int vidaGato,vidaGatototal, vidaGolem,vidaGolemtotal,numeroEscudos,numeroEscudostotal, tiempoRestante,tiempoRestantetotal, round, puntajeRound1, puntajeRound2, puntajeRound3, puntajeFinal,puntajeShurikens;
    bool envio, bpierderound1, bpierderound2, bganoround2,bganoround1,jugoround3;
    // Start is called before the first frame update
    void Start()
    {
        vidaGato = 0;
        vidaGolem = 0;
        numeroEscudos = 0;
        tiempoRestante = 0;
        puntajeRound1 = 0;
        puntajeRound2 = 0;
        puntajeShurikens =  0;
        round = 0;
        envio = false;
        objeto = this;//singleton
    }

    // Update is called once per frame
    void Update()
    {
        // envio is cleared inside each round branch of desgloce, so each SendPoints call scores a
        // round once.
        if (envio == true)
        {
            desgloce();
        }
    }
    void desgloce()
    {
        // round selects which per-round score receives the points: 0, 1 and 2 map to rounds one to
        // three.
        if (round == 0)
        {
            // The cat wins only with strictly more life; a tie takes the losing branch. Win
            // example: cat 60, golem 0, 2 shields, 30 s left gives 12000 + 20000 + 400 + 300 =
            // 32700.
            if (vidaGato > vidaGolem)
            {
                puntajeRound1 = puntajeRound1 + (vidaGato * 200);
                // Golem damage is scored as 100 minus its remaining life, so a golem left at 100
                // contributes nothing.
                puntajeRound1 = puntajeRound1 + ((100 - vidaGolem) * 200);
                puntajeRound1 = puntajeRound1 + (numeroEscudos * 200);
                puntajeRound1 = puntajeRound1 + (tiempoRestante * 10);
                vidaGatototal = vidaGatototal + (vidaGato * 200);
                vidaGolemtotal = vidaGolemtotal + ((100 - vidaGolem) * 200);
                numeroEscudostotal = numeroEscudostotal + (numeroEscudos * 200);
                tiempoRestantetotal= tiempoRestantetotal + (tiempoRestante *10);
                puntajeFinal = puntajeFinal + puntajeRound1;
                envio = false;
                bganoround1 = true;
                Debug.Log("round 1 gana kato ");
            }
            else
            {
                // A lost round pays 50 per life point and 20 per shield and ignores remaining
                // time; cat 0, golem 40, 1 shield gives 0 + 3000 + 20 = 3020.
                puntajeRound1 = puntajeRound1 + (vidaGato * 50);
                puntajeRound1 = puntajeRound1 + ((100 - vidaGolem) * 50);
                puntajeRound1 = puntajeRound1 + (numeroEscudos * 20);
                vidaGatototal = vidaGatototal + (vidaGato * 50);
                vidaGolemtotal = vidaGolemtotal + ((100 - vidaGolem) * 50);
                numeroEscudostotal = numeroEscudostotal + (numeroEscudos * 20);
                puntajeFinal = puntajeFinal + puntajeRound1;
                envio = false;
                bpierderound1 = true;
                Debug.Log("round 1 gana golem ");
            }
            
        }

        if (round == 1)
        {
            if (vidaGato > vidaGolem)
            {
                puntajeRound2 = puntajeRound2 + (vidaGato * 200);
                puntajeRound2 = puntajeRound2 + ((100 - vidaGolem) * 200);
                puntajeRound2 = puntajeRound2 + (numeroEscudos * 200);
                puntajeRound2 = puntajeRound2 + (tiempoRestante * 10);
                vidaGatototal = vidaGatototal + (vidaGato * 200);
                vidaGolemtotal = vidaGolemtotal + ((100 - vidaGolem) * 200);
                numeroEscudostotal = numeroEscudostotal + (numeroEscudos * 200);
                tiempoRestantetotal= tiempoRestantetotal + (tiempoRestante *10);
                puntajeFinal = puntajeFinal + puntajeRound2;
                Debug.Log("round 2 gana kato ");
                envio = false;
                bganoround2 = true;
            }
            else
            {
                puntajeRound2 = puntajeRound2 + (vidaGato * 50);
                puntajeRound2 = puntajeRound2 + ((100 - vidaGolem) * 50);
                puntajeRound2 = puntajeRound2 + (numeroEscudos * 20);
                vidaGatototal = vidaGatototal + (vidaGato * 50);
                vidaGolemtotal = vidaGolemtotal + ((100 - vidaGolem) * 50);
                numeroEscudostotal = numeroEscudostotal + (numeroEscudos * 20);
                puntajeFinal = puntajeFinal + puntajeRound2;
                envio = false;
                bpierderound2 = true;
                Debug.Log("round 2 gana golem ");
            }
        }

        if (round == 2)
        {
            if (vidaGato > vidaGolem)
            {
                puntajeRound3 = puntajeRound3 + (vidaGato * 200);
                puntajeRound3 = puntajeRound3 + ((100 - vidaGolem) * 200);
                puntajeRound3 = puntajeRound3 + (numeroEscudos * 200);
                puntajeRound3 = puntajeRound3 + (tiempoRestante * 10);
                envio = false;
                jugoround3 = true;
                vidaGatototal = vidaGatototal + (vidaGato * 200);
                vidaGolemtotal = vidaGolemtotal + ((100 - vidaGolem) * 200);
                numeroEscudostotal = numeroEscudostotal + (numeroEscudos * 200);
                tiempoRestantetotal= tiempoRestantetotal + (tiempoRestante *10);
                puntajeFinal = puntajeFinal + puntajeRound3;
                Debug.Log("round 3 gana kato ");
            }
            else
            {
                puntajeRound3 = puntajeRound3 + (vidaGato * 50);
                puntajeRound3 = puntajeRound3 + ((100 - vidaGolem) * 50);
                puntajeRound3 = puntajeRound3 + (numeroEscudos * 20);
                vidaGatototal = vidaGatototal + (vidaGato * 50);
                vidaGolemtotal = vidaGolemtotal + ((100 - vidaGolem) * 50);
                numeroEscudostotal = numeroEscudostotal + (numeroEscudos * 20);
                puntajeFinal = puntajeFinal + puntajeRound3;
                Debug.Log("round 3 gana golem ");
                envio = false;
                jugoround3 = true;
            }
        }
        // Incremented after the branches, so the next SendPoints call is scored as the following
        // round.
        round++;
    }
    public void llamarpuntos(){
        // Sends cumulative category totals, not the last round's figures; the hit value comes from
        // AumentoHit.
        DesglosePuntos.objeto.setTiempo(tiempoRestantetotal);
        DesglosePuntos.objeto.setNumeroEscudos(numeroEscudostotal);
        DesglosePuntos.objeto.setVidaGolem(vidaGolemtotal);
        DesglosePuntos.objeto.setVidaKato(vidaGatototal);
        DesglosePuntos.objeto.setHits(puntajeShurikens);
        DesglosePuntos.objeto.setTotal(puntajeFinal);
    }

    public void Perfect()
    {
        // Flat bonus added to the final score only, so it appears in the total but in no breakdown
        // category.
        puntajeFinal = puntajeFinal + 10000;
    }

    public void AumentoHit(int numero)
    {
        // Tiers multiply the whole count, not just hits past each threshold: 25 hits give 2500, 30
        // give 9000. Counts under 10, negatives included, earn 10 per hit.
        if (numero >= 30)
        {
            puntajeFinal = puntajeFinal + (numero * 300);
            // Tracked separately so llamarpuntos can show the hit bonus, which is also already in
            // puntajeFinal.
            puntajeShurikens = puntajeShurikens + (numero * 300);
        }else if(numero >= 20){
            puntajeFinal = puntajeFinal + (numero * 100);
            puntajeShurikens = puntajeShurikens + (numero * 100);
        }else if(numero >= 10){
            puntajeFinal = puntajeFinal + (numero * 50);
            puntajeShurikens = puntajeShurikens + (numero * 50);
        }
        else
        {
            puntajeFinal = puntajeFinal + (numero * 10);
            puntajeShurikens = puntajeShurikens + (numero * 10);
        }

    }
    public int GetpuntajeFinal()
    {
        // Includes round scores plus the hit and perfect bonuses added so far.
        return puntajeFinal;
    }
    public void SendPoints(int vidaKatoin, int vidaGolemin, int numeroEscudosin, int tiempoin)
    {
        // Only stores the values; nothing is scored until the next Update sees envio.
        vidaGato = vidaKatoin;
        vidaGolem = vidaGolemin;
        numeroEscudos = numeroEscudosin;
        tiempoRestante = tiempoin;
        envio = true;
    }
}
